/*
 * Holds one TCP link to a device and implements its request and reply framing. Each command packet
 * is answered by an 8-byte acknowledgement, and SimpleOperation then reads a 14-byte result packet
 * whose values land in LastShortResult and LastLongResult, fields that callers read after a call.
 * Payloads travel as small-data blocks of at most 1020 bytes, and SendBigData and RecvBigData
 * split larger ones into such blocks. Failing steps report through a false or negative return and
 * set a negative code in LastShortResult, which many callers pass on unchanged.
 */
using System;
using System.Net.Sockets;
using System.IO.Ports;

namespace Telbenor.Base
{
    public class DeviceConnection
    {
        public bool IsSerial;

        public TcpClient Conn;
        public SerialPort Serial;

        /// <summary>
        /// Passed into every outgoing packet and into each reply's Deserialize.
        /// </summary>
        public UInt16 DeviceID;
        /// <summary>
        /// Set from the login reply's long result and tested byte by byte by IsRevision4 and Is50K.
        /// </summary>
        public UInt32 Version;

        /// <summary>
        /// Short value of the last reply, or a negative code set by whichever step failed.
        /// </summary>
        public Int32 LastShortResult;
        public UInt32 LastLongResult;

        /// <summary>
        /// Tests the second-lowest byte for 0x40; 0x00004005 passes and 0x00005005 does not.
        /// </summary>
        public bool IsRevision4()
        {
            return (Version & 0x0000FF00) == 0x00004000;
        }

        /// <summary>
        /// Also needs the lowest byte to be 5, so 0x00004005 is true and 0x00004006 false.
        /// </summary>
        public bool Is50K()
        {
            return IsRevision4() &&
                    (Version & 0x000000FF) == 0x00000005;
        }

        /// <summary>
        /// A single stream Read may return fewer bytes than asked, so the loop keeps reading until
        /// arr is full. A read of 0 bytes before then closes the socket and throws, and the calling
        /// methods turn that exception into an error code.
        /// </summary>
        private void Read(byte[] arr)
        {
            int cnt = 0, total = 0;
            while (true)
            {
                cnt = Conn.GetStream().Read(arr, total, arr.Length - total);
                if (cnt > 0) total += cnt;
                if (total >= arr.Length) break;
                if (cnt == 0)
                {
                    Conn.Close();
                    throw new System.Exception("Read error!");
                }
            }
        }
        private void Write(byte[] arr)
        {
            Conn.GetStream().Write(arr, 0, arr.Length);
        }

        /// <summary>
        /// Returns true only when both the login command and its result packet arrive and the short
        /// result is 0.
        /// </summary>
        public bool TcpConnect(string address, int port, uint password, UInt16 deviceID)
        {
            IsSerial = false;
            DeviceID = deviceID;
            Version = 0;

            try
            {
                Conn = new TcpClient();
                Conn.Connect(address, port);
                // 1020 is the same block limit that RecvSmallData checks and SendBigData uses;
                // NoDelay sends small packets at once instead of batching them.
                Conn.SendBufferSize = 1020;
                Conn.ReceiveBufferSize = 1020;
                Conn.NoDelay = true;

                // The password goes as the long parameter of command 82, and the reply's long
                // result carries the firmware version.
                // A failed or refused login closes the socket again.
                if (!SendCommand(82, 0, password) ||
                    !RecvResult())
                {
                    Conn.Close();
                    return false;
                }
                Version = LastLongResult;
                if (LastShortResult != 0)
                {
                    Conn.Close();
                    return false;
                }
            }
            catch (SocketException ex)
            {
                // A refused connection gets -103, any other socket error -100.
                if (ex.SocketErrorCode == SocketError.ConnectionRefused)
                {
                    LastShortResult = -103;
                    return false;
                }
                LastShortResult = -100;
                return false;
            }
            catch (System.Exception)
            {
                LastShortResult = -1;
                return false;
            }
            return true;
        }

        public void Close()
        {
            try
            {
                Conn.Close();
            }
            catch { }
        }

        /// <summary>
        /// Writes the command packet and reads the 8-byte acknowledgement. An acknowledge value of
        /// 2 gives -103, while any other value but 1, a bad reply or an I/O error gives -101. The
        /// result packet is left for RecvResult.
        /// </summary>
        public bool SendCommand( UInt16 cmd, UInt16 shortParam, UInt32 longParam)
        {
            try
            {
                Protocol.CMDPKT cp = new Protocol.CMDPKT(DeviceID, cmd, shortParam, longParam);
                Write(cp.Serialize());
                Byte[] rawResult = new Byte[8];
                Read(rawResult);
                Protocol.ACKPKT rp = new Protocol.ACKPKT();
                if (!rp.Deserialize(rawResult, DeviceID) ||
                    rp.Acknowledge != 1) 
                {
                    if (rp.Acknowledge == 0x02)
                    {
                        LastShortResult = -103;
                        return false;
                    }
                    throw new System.Exception("SendCommand failed!");
                }
            }
            catch (System.Exception) 
            {
                LastShortResult = -101;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Both fields are cleared first, so a failed read leaves LastLongResult at 0 and
        /// LastShortResult at -102.
        /// </summary>
        public bool RecvResult()
        {
            LastShortResult = 0;
            LastLongResult = 0;
            try
            {
                Byte[] rawResult = new Byte[14];
                Read(rawResult);
                Protocol.RESULTPKT rs = new Protocol.RESULTPKT();
                if (!rs.Deserialize(rawResult, DeviceID))
                    throw new System.Exception("RecvResult failed!");
                // The short result is read as a signed 16-bit value before widening, so the device
                // can report negative codes.
                LastShortResult = (short)rs.ShortResult;
                LastLongResult = rs.LongResult;
            }
            catch (System.Exception) 
            {
                LastShortResult = -102;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Nothing is read back here, so callers that need the device's reply call SimpleRecvResult
        /// next.
        /// </summary>
        public bool SendSmallData( byte[] data )
        {
            try
            {
				Write(Protocol.WrapSmallData(data, DeviceID));
            }
            catch (System.Exception)
            {
                LastShortResult = -101;
                return false;
            }
            return true;
        }
        /// <summary>
        /// A len outside 1 to 1020 is refused with -102 before any read; otherwise len + 6 bytes
        /// are read in one go and passed to Protocol.UnwrapSmallData.
        /// </summary>
        public bool RecvSmallData(out Byte[] data, int len)
        {
            data = null;
            if (len <= 0 || len > 1020)
            {
                LastShortResult = -102;
                return false;
            }
            
            try
            {
                Byte[] rawData = new Byte[len + 6];
                Read(rawData);
                data = Protocol.UnwrapSmallData(rawData, DeviceID);
            }
            catch (System.Exception) 
            {
                LastShortResult = -102;
                return false;
            }

            return true;
        }
        /// <summary>
        /// Splits data into blocks of 1020 bytes, so 65536 bytes go as 64 full blocks and one of
        /// 256; an empty array sends nothing and returns true.
        /// </summary>
        public bool SendBigData(byte[] data)
        {
            int pos = 0;
            while (true)
            {
                int len = data.Length - pos;
                if (len <= 0) break;
                if (len > 1020) len = 1020;
                Byte[] smallData = new Byte[len];
                Array.Copy(data, pos, smallData, 0, len);
                if (!SendSmallData(smallData))
                {
                    LastShortResult = -101;
                    return false;
                }

                pos += len;
            }

            return true;
        }
        /// <summary>
        /// Allocates the whole result first and then fills it block by block at increasing offsets;
        /// 1404 bytes arrive as 1020 and then 384.
        /// </summary>
        public bool RecvBigData(out Byte[] data, int len)
        {
            if (len < 0)
            {
                data = new Byte[0];
                LastShortResult = -102;
                return false;
            }
            data = new Byte[len];
            int pos = 0;
            while (true)
            {
                int remLen = len - pos;
                if (remLen <= 0) break;
                if (remLen > 1020) remLen = 1020;

                Byte[] smallData = null;
                if (!RecvSmallData(out smallData, remLen))
                {
                    LastShortResult = -102;
                    return false;
                }

                // A null block leaves its range of data at zero and moves on.
                if (smallData == null)
                {
                    pos += remLen;
                    continue;
                }

                Array.Copy(smallData, 0, data, pos, remLen);
                pos += remLen;
            }

            return true;
        }

        /// <summary>
        /// On a failed send the acknowledgement's error code is returned and no result packet is
        /// read.
        /// </summary>
        public int SimpleOperation(UInt16 cmd, UInt16 shortParam, UInt32 longParam)
        {
            if (!SendCommand(cmd, shortParam, longParam))
                return LastShortResult;
            return SimpleRecvResult();
        }

        public int SimpleOperation(UInt16 cmd, UInt16 shortParam)
        {
            return SimpleOperation(cmd, shortParam, 0);
        }

        public int SimpleOperation(UInt16 cmd)
        {
            return SimpleOperation(cmd, 0);
        }

        /// <summary>
        /// RecvResult's bool is ignored because LastShortResult already holds -102 after a failure.
        /// </summary>
        public int SimpleRecvResult()
        {
            RecvResult();
            return LastShortResult;
        }
    }
}
