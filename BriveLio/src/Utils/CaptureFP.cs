using System;
using System.Linq;
using System.Threading;

namespace BriveLio.Utils
{
    /// <summary>
    /// This class was originally designed to be executed within a separate thread, but it doesn't matter
    /// since the main thread running a while loop capturing things still returns control to the caller as long
    /// as we stay away from a blocking method.
    /// </summary>
    public class CaptureFP
    {
        /// <summary>
        /// This object needs to be passed so we can call its invokers such as m_DelegateSetImage, m_SetStatus, or m_CaptureWithPDFinished.
        /// </summary>
        private frmRegisterFP m_form;

        public CaptureFP(frmRegisterFP form)
        {
            this.m_form = form;
        }

        /// <summary>
        /// Captures frames one after another on the calling thread, passing each image and status
        /// to the form through Invoke.
        /// </summary>
        public void Run()
        {
            // This is initialized to 2 because I think we want to capture 2
            // frames and see how this throws off the quality of fingerprint images.
            int frames = 2;
            int successes = 0;

            // Just to execute the whole procedure Frames no. of times
            // This is where we capture those no. of frames
            for (int i = 0; i < frames; i++)
                try
                {
                    uint width = 0, height = 0;

                    SDKHelper.LumiSDKHelper.GetWidthAndHeight(ref width, ref height);
                    // If trying to capture 2 frames, 1st one is preview, 2nd is live.
                    byte[] imageBuffer = new byte[width * height * 3];

                    // The template buffer has a fixed 5000 bytes, and templateSize reports how
                    // much of it was filled.
                    byte[] templateBuffer = new byte[5000];

                    uint templateSize = 0;

                    SDKHelper.LumiSDKHelper.LumiPresenceDetectCallbackDelegate PDcallbackDelegate = new SDKHelper.LumiSDKHelper.LumiPresenceDetectCallbackDelegate(m_form.PresenceDetectionCallback);

                    // Here, it goes back to the dll so the callback only works
                    // at certain times.  The dll is probably doing stuff such as.
                    // Especially when it is doing something with hardware stuff.
                    // There's no way for it to correctly return control to our
                    // main form, otherwise, when it comes for capturing a fingerprint
                    // the render box for the fp doesn't have an image to show.
                    SDKHelper.LumiSDKHelper.LumiCaptureWithPresenceDetectionFeedback(
                        imageBuffer,
                        templateBuffer,
                        ref templateSize,
                        width,
                        height,
                        PDcallbackDelegate);

                    // At least for the purpose of testing the callback,
                    // we can just turn on and off the label for user feedback.
                    try
                    {
                        this.m_form.Invoke(
                            this.m_form.m_DelegateSetImage,
                            new Object[] { imageBuffer, width, height });
                        // Keeps the callback delegate alive until after the native call, so the
                        // garbage collector cannot free it while the dll may still call back.
                        GC.KeepAlive(PDcallbackDelegate);
                    }
                    catch (Exception se) { throw se; }

                    // Show the end notification of the cycle
                    try
                    {
                        successes += 1;
                        this.m_form.Invoke(
                            this.m_form.m_CaptureWithPDFinished,
                            new Object[] { successes, SDKHelper.LumiSDKHelper.StatusMessage });
                        // Waits three seconds only after the first success, which separates the
                        // preview frame from the live capture.
                        if (successes == 1) { Thread.Sleep(3000); }
                    }
                    catch (Exception ue) { }
                }
                catch (Exception ce)
                {
                    try
                    {
                        // Reports a failure with count zero and the SDK status plus the exception
                        // text.
                        this.m_form.Invoke(
                            this.m_form.m_CaptureWithPDFinished,
                            new Object[] { 0, SDKHelper.LumiSDKHelper.StatusMessage + " -- " + ce.ToString() });
                    }
                    catch (Exception eie) { }
                    // A failure before any success ends the loop; a failure after one lets the
                    // next frame still run.
                    if (successes == 0) { break; }  // no preview.  quit now
                }
        }
    }
}
