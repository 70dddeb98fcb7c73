/*
 * Converts between byte arrays and marshalled values of T by copying raw memory, so the bytes
 * follow the layout that Marshal.SizeOf reports for T. Single values pass through an unmanaged
 * buffer using Marshal; arrays are pinned with GCHandle and copied in one block through
 * PInvoke.CopyMemory. Each overload checks sizes or ranges before copying, and on undersized input
 * or a bad range it gives a fresh value, an array of default elements, false or null instead.
 */
using System;
using System.Runtime.InteropServices;

namespace Telbenor.Base
{
    public static class RawSerializer<T> where T : new()
    {
        /// <summary>
        /// Copies the first SizeOf(T) bytes and ignores any beyond; too few bytes give a fresh T.
        /// </summary>
        public static T RawDeserialize(Byte[] rawData)
        {
            int rawsize = Marshal.SizeOf(typeof(T));
            if (rawsize > rawData.Length)
                return default(T) == null ? new T() : default(T);

            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.Copy(rawData, 0, buffer, rawsize);
            T obj = (T)Marshal.PtrToStructure(buffer, typeof(T));
            Marshal.FreeHGlobal(buffer);
            return obj;
        }

        /// <summary>
        /// Builds arrLength elements from consecutive records, so 3 records of 8 bytes need 24
        /// bytes; shorter input returns the array with default elements.
        /// </summary>
        public static T[] RawDeserialize(Byte[] rawData, int arrLength)
        {
            T[] array = new T[arrLength];

            int rawsize = Marshal.SizeOf(typeof(T));
            if (rawsize * arrLength > rawData.Length) return array;

            try
            {
                // Pinning keeps the garbage collector from moving either array while CopyMemory
                // writes through their raw addresses.
                GCHandle h = GCHandle.Alloc(rawData, GCHandleType.Pinned);
                GCHandle h2 = GCHandle.Alloc(array, GCHandleType.Pinned);
                PInvoke.CopyMemory(h2.AddrOfPinnedObject(), h.AddrOfPinnedObject(), (uint)(rawsize * array.Length));
                h.Free();
                h2.Free();
            }
            catch (System.Exception)
            {
                throw;
            }

            return array;
        }

        /// <summary>
        /// Overwrites the caller's array in place over its full length.
        /// </summary>
        public static bool RawDeserialize(T[] objarr, Byte[] rawData)
        {
            int arrLength = objarr.Length;

            int rawsize = Marshal.SizeOf(typeof(T));
            if (rawsize * arrLength > rawData.Length) return false;

            try
            {
                GCHandle h = GCHandle.Alloc(rawData, GCHandleType.Pinned);
                GCHandle h2 = GCHandle.Alloc(objarr, GCHandleType.Pinned);
                PInvoke.CopyMemory( h2.AddrOfPinnedObject(), h.AddrOfPinnedObject(), (uint)(rawsize * objarr.Length) );
                h.Free();
                h2.Free();
            }
            catch (System.Exception)
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Writes count records from the start of rawData into objarr from index onward, so with
        /// 8-byte records index 5 starts at byte offset 40. An out-of-range index or count, or too
        /// little data, returns false with nothing copied.
        /// </summary>
        public static bool RawDeserialize(T[] objarr, Byte[] rawData, int index, int count)
        {
            int arrLength = objarr.Length;
            if (index < 0 || count < 0 || index + count > arrLength)
                return false;

            int rawsize = Marshal.SizeOf(typeof(T));
            if (rawsize * count > rawData.Length) return false;

            try
            {
                GCHandle h = GCHandle.Alloc(rawData, GCHandleType.Pinned);
                GCHandle h2 = GCHandle.Alloc(objarr, GCHandleType.Pinned);
                PInvoke.CopyMemory(
                    (IntPtr)(h2.AddrOfPinnedObject().ToInt64() + index * rawsize),
                    h.AddrOfPinnedObject(), (uint)(rawsize * count)
                );
                h.Free();
                h2.Free();
            }
            catch (System.Exception)
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Marshals one value into newly allocated memory and copies SizeOf(T) bytes back out.
        /// </summary>
        public static Byte[] RawSerialize(T item)
        {
            int rawSize = Marshal.SizeOf(typeof(T));
            Byte[] rawDatas = new Byte[rawSize];
            IntPtr buffer = Marshal.AllocHGlobal(rawSize);
            // false because the buffer is fresh, with no earlier content whose referenced memory
            // would need freeing.
            Marshal.StructureToPtr(item, buffer, false);
            Marshal.Copy(buffer, rawDatas, 0, rawSize);
            Marshal.FreeHGlobal(buffer);
            return rawDatas;
        }

        public static Byte[] RawSerialize(T[] objarr)
        {
            int rawsize = Marshal.SizeOf(typeof(T));

            Byte[] rawData = new Byte[rawsize * objarr.Length];
            try
            {
                GCHandle h = GCHandle.Alloc(rawData, GCHandleType.Pinned);
                GCHandle h2 = GCHandle.Alloc(objarr, GCHandleType.Pinned);
                PInvoke.CopyMemory(h.AddrOfPinnedObject(), h2.AddrOfPinnedObject(), (uint)(rawsize * objarr.Length));
                h.Free();
                h2.Free();
            }
            catch (System.Exception)
            {
                throw;
            }
            return rawData;
        }

        /// <summary>
        /// Reverse of the ranged RawDeserialize, reading count records starting at index; a bad
        /// range returns null.
        /// </summary>
        public static Byte[] RawSerialize(T[] objarr, int index, int count)
        {
            int arrLength = objarr.Length;
            if (index < 0 || count < 0 || index + count > arrLength)
                return null;

            int rawsize = Marshal.SizeOf(typeof(T));

            Byte[] rawData = new Byte[rawsize * count];
            try
            {
                GCHandle h = GCHandle.Alloc(rawData, GCHandleType.Pinned);
                GCHandle h2 = GCHandle.Alloc(objarr, GCHandleType.Pinned);
                PInvoke.CopyMemory(
                    h.AddrOfPinnedObject(),
                    (IntPtr)(h2.AddrOfPinnedObject().ToInt64() + index * rawsize),
                    (uint)(rawsize * count)
                );
                h.Free();
                h2.Free();
            }
            catch (System.Exception)
            {
                throw;
            }
            return rawData;
        }
 
    }
}
