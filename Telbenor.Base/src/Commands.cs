/*
 * Wraps a device's numbered command set as one method per operation, each built on the
 * DeviceConnection held in Conn. Most methods call SimpleOperation, which sends a command packet
 * and reads a result packet, and they stop and return its short result when it is negative.
 * Methods that move payloads send or receive data blocks only after that first result, so a failed
 * command skips the transfer. Templates, images and enumeration records pass through the shared
 * buffers gFpTemplate, gImgRaw, gImg256 and gFpEnumerate, so a read fills a buffer that a later
 * send can use.
 */
using System;
using System.Net.Sockets;

namespace Telbenor.Base
{
    public class Commands
    {
        /// <summary>
        /// Default capacity, replaced by the constructor's argument; it sizes gFpEnumerate and is
        /// the largest index count EnumCheckID accepts.
        /// </summary>
        public int FP_MAX_USERS = 50000;
        public int MAX_ALOG_COUNT = 200000;

        public DeviceConnection Conn;

        /// <summary>
        /// One record per position; EnumerateOneRead copies into the element at nPos, and for an
        /// nPos at or beyond FP_MAX_USERS the serializer copies nothing.
        /// </summary>
        public Protocol.FP_ENUMERATE[] gFpEnumerate;
        /// <summary>
        /// 1404 bytes, the length TemplateIndexRead receives and the payload TemplateEnroll,
        /// TemplateIdentify and TemplateVerify send.
        /// </summary>
        public Byte[] gFpTemplate;
        /// <summary>
        /// 108800 bytes, the length ImageRawGet receives; that call replaces this array.
        /// </summary>
        public Byte[] gImgRaw;
        /// <summary>
        /// 65536 bytes, the length Image256Get receives and Image256Put sends.
        /// </summary>
        public Byte[] gImg256;

        // constructor
        public Commands( int _FP_MAX_USERS, int _MAX_ALOG_COUNT, DeviceConnection _Conn )
        {
            FP_MAX_USERS = _FP_MAX_USERS;
            MAX_ALOG_COUNT = _MAX_ALOG_COUNT;
            Conn = _Conn;

            gFpEnumerate = new Protocol.FP_ENUMERATE[FP_MAX_USERS];
            gFpTemplate = new Byte[1404];
            gImgRaw = new Byte[108800];
            gImg256 = new Byte[256 * 256];
        }

        /// <summary>
        /// Reads only the 8-byte acknowledgement and no result packet, so true means the device
        /// acknowledged command 81.
        /// </summary>
        public bool CheckLive()
        {
            return Conn.SendCommand(81, 0, 0);
        }

        /// <summary>
        /// Copies each UTF-16 char as two bytes in the machine's byte order, so a 2-character
        /// string gives 4 bytes.
        /// </summary>
        private static byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[str.Length * 2];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Asks for the record at nPos, then reads one 8-byte small-data block into
        /// gFpEnumerate[nPos]; a failed receive returns the -102 that RecvSmallData left in
        /// LastShortResult.
        /// </summary>
        public int EnumerateOneRead(int nPos)
        {
            int ret = Conn.SimpleOperation(4100, (UInt16)nPos);
            if (ret < 0) return ret;
            byte[] rawData;
            if (!Conn.RecvSmallData(out rawData, 8))
                return Conn.LastShortResult;
            RawSerializer<Protocol.FP_ENUMERATE>.RawDeserialize(gFpEnumerate, rawData, nPos, 1);
            return 0;
        }

        /// <summary>
        /// Command first, then the record at nPos as one small-data block, then a separate result
        /// packet for the write; the device's reply comes in that order.
        /// </summary>
        public int EnumerateOneWrite(int nPos)
        {
            int ret = Conn.SimpleOperation(4101, (UInt16)nPos);
            if (ret < 0) return ret;
            byte[] rawData = RawSerializer<Protocol.FP_ENUMERATE>.RawSerialize(gFpEnumerate, nPos, 1);
            if (!Conn.SendSmallData(rawData))
                return Conn.LastShortResult;
            return Conn.SimpleRecvResult();
        }

        /// <summary>
        /// The channel goes in the long parameter while the short one stays 0.
        /// </summary>
        public int Trigger(int channel)
        {
            return Conn.SimpleOperation(4132, 0, (UInt32)channel);
        }

        /// <summary>
        /// lastSpoof keeps UInt32.MaxValue when the command fails and otherwise takes the reply's
        /// long result.
        /// </summary>
        public int LastSpoof(out UInt32 lastSpoof)
        {
            lastSpoof = UInt32.MaxValue;
            int ret = Conn.SimpleOperation(4133);
            if (ret < 0)
                return ret;
            lastSpoof = Conn.LastLongResult;
            return ret;
        }

        /// <summary>
        /// The timeout is cut to 16 bits for the short parameter, so 65536 arrives as 0; the
        /// channel goes in the long parameter.
        /// </summary>
        public int CaptureImg(int channel, int timeout)
        {
            return Conn.SimpleOperation(4102, (UInt16)timeout, (UInt32)channel);
        }

        /// <summary>
        /// RecvBigData assigns a new array to gImgRaw through its out parameter before receiving,
        /// so after a failure midway gImgRaw holds a partly filled array.
        /// </summary>
        public int ImageRawGet()
        {
            int ret = Conn.SimpleOperation(4104);
            if (ret < 0) return ret;
            if (!Conn.RecvBigData(out gImgRaw, 108800))
                return Conn.LastShortResult;
            return 0;
        }

        public int Image256Get()
        {
            int ret = Conn.SimpleOperation(4105);
            if (ret < 0) return ret;

            if (!Conn.RecvBigData(out gImg256, 256 * 256))
                return Conn.LastShortResult;
            return 0;
        }

        /// <summary>
        /// All of gImg256 goes out in blocks of at most 1020 bytes, and the device's verdict
        /// arrives afterwards as its own result packet.
        /// </summary>
        public int Image256Put()
        {
            int ret = Conn.SimpleOperation(4106);
            if (ret < 0) return ret;

            if (!Conn.SendBigData(gImg256))
                return Conn.LastShortResult;
            return Conn.SimpleRecvResult();
        }

        /// <summary>
        /// Same command and sequence as Image256Put, but it sends the caller's array at whatever
        /// length it has.
        /// </summary>
        public int Scan256Put(Byte[] image)
        {
            int ret = Conn.SimpleOperation(4106);
            if (ret < 0) return ret;

            if (!Conn.SendBigData(image))
                return Conn.LastShortResult;
            return Conn.SimpleRecvResult();
        }

        /// <summary>
        /// Sends gFpTemplate as it stands for position nPos, so the buffer must be filled first,
        /// for example by TemplateIndexRead.
        /// </summary>
        public int TemplateEnroll(int nPos)
        {
            int ret = Conn.SimpleOperation(4107, (UInt16)nPos);
            if (ret < 0) return ret;

            if (!Conn.SendBigData(gFpTemplate))
                return Conn.LastShortResult;
            return Conn.SimpleRecvResult();
        }

        /// <summary>
        /// No position is sent; the returned value is the short result read after the whole
        /// template.
        /// </summary>
        public int TemplateIdentify()
        {
            int ret = Conn.SimpleOperation(4108);
            if (ret < 0) return ret;

            if (!Conn.SendBigData(gFpTemplate))
                return Conn.LastShortResult;
            return Conn.SimpleRecvResult();
        }

        public int TemplateVerify(int nPos)
        {
            int ret = Conn.SimpleOperation(4109, (UInt16)nPos);
            if (ret < 0) return ret;

            if (!Conn.SendBigData(gFpTemplate))
                return Conn.LastShortResult;
            return Conn.SimpleRecvResult();
        }

        public int TemplateIndexRead(int nPos)
        {
            int ret = Conn.SimpleOperation(4110, (UInt16)nPos);
            if (ret < 0) return ret;

            // Only on success this replaces gFpTemplate, the buffer that TemplateEnroll,
            // TemplateIdentify and TemplateVerify send.
            Byte[] template;
            if( !Conn.RecvBigData(out template, 1404) )
                return Conn.LastShortResult;
            gFpTemplate = template;
            return 0;
        }

        public int Delete(int nPos)
        {
            return Conn.SimpleOperation(4112, (UInt16)nPos);
        }

        public int DeleteAll()
        {
            return Conn.SimpleOperation(4113);
        }

        public int EnrollStart(int nPos)
        {
            return Conn.SimpleOperation(4114, (UInt16)nPos, 0x01);
        }

        public int EnrollStartCard(int nPos)
        {
            return Conn.SimpleOperation(4370, (UInt16)nPos);
        }

        public int EnrollNth(int nNth)
        {
            return Conn.SimpleOperation(4115, (UInt16)nNth);
        }

        public int EnrollEnd()
        {
            return Conn.SimpleOperation(4116);
        }

        public int EnrollEndCard(int Card)
        {
            return Conn.SimpleOperation(4372, (UInt16)Card);
        }

        public int Image256Identify()
        {
            return Conn.SimpleOperation(4117);
        }

        public int Image256Verify(int nPos)
        {
            return Conn.SimpleOperation(4118, (UInt16)nPos);
        }

        public int EnumEnrollCount()
        {
            return Conn.SimpleOperation(4119);
        }

        public int EnumSearchPos()
        {
            return Conn.SimpleOperation(4120);
        }

        public int EnumCheckPos(int nPos)
        {
            return Conn.SimpleOperation(4121, (UInt16)nPos);
        }

        public int EnumSearchID()
        {
            return Conn.SimpleOperation(4122);
        }

        /// <summary>
        /// The command's long result is the number of indices. A count above FP_MAX_USERS is
        /// refused with -102 before any data is read; otherwise 2 bytes per index are received and
        /// copied into indices in machine byte order, so a count of 3 reads 6 bytes and yields
        /// three values.
        /// </summary>
        public int EnumCheckID(UInt32 dwId, out UInt16[] indices)
        {
            indices = new UInt16[0];
            int ret = Conn.SimpleOperation(4123, 0, dwId );
            if( ret < 0 ) return ret;
            Byte[] rawIndices = new Byte[0];
            if (FP_MAX_USERS < 0 || Conn.LastLongResult > (UInt32)FP_MAX_USERS)
            {
                Conn.LastShortResult = -102;
                return Conn.LastShortResult;
            }
            // A count of 0 reads nothing and leaves indices empty with a return of 0.
            if (Conn.LastLongResult != 0 &&
                !Conn.RecvBigData(out rawIndices, 2 * (int)Conn.LastLongResult ))
                return Conn.LastShortResult;
            indices = new UInt16[rawIndices.Length / 2];
            Buffer.BlockCopy(rawIndices, 0, indices, 0, rawIndices.Length);
            return 0;
        }

        /// <summary>
        /// nType is added to one of two bases chosen by lon; nType 3 gives 12003, or 120003 when
        /// lon is true, sent as the long parameter with the channel as the short one.
        /// </summary>
        public int LedBeepOut(int nType, int channel, bool lon)
        {
            int nBuf = 12000 + nType;
            if (lon)
            {
                nBuf = 120000 + nType;
            }

            return Conn.SimpleOperation(98, (UInt16)channel, (UInt32)nBuf);
        }
        public int SendWiegand(int channel, UInt32 dwId)
        {
            return Conn.SimpleOperation(4134, (ushort)channel, dwId);
        }

        /// <summary>
        /// totalcnt comes from the command's long result, and a following 4-byte block holds newcnt
        /// as an Int32 in machine order. Both stay 0 if the command fails, but if only the second
        /// read fails, totalcnt is already set.
        /// </summary>
        public int LogGetCount(out int totalcnt, out int newcnt)
        {
            totalcnt = newcnt = 0;
            int ret = Conn.SimpleOperation(4124);
            if (ret < 0) return ret;
            totalcnt = (int)Conn.LastLongResult;
            
            byte[] newData;
            if( !Conn.RecvSmallData(out newData, 4) )
                return Conn.LastShortResult;
            newcnt = RawSerializer<Int32>.RawDeserialize(newData);
            return 0;
        }

        public int DeleteAllLog()
        {
            return Conn.SimpleOperation(4127);
        }

        /// <summary>
        /// Only the short result is returned; the long result stays in Conn.LastLongResult for the
        /// caller to read.
        /// </summary>
        public int DeviceTimeGet()
        {
            return Conn.SimpleOperation(8198);
        }

        /// <summary>
        /// Sends the local clock as the seconds count built by Util.RtcGetSecondsForWindows in the
        /// long parameter.
        /// </summary>
        public int DeviceTimeSet()
        {
            return Conn.SimpleOperation(8199, 0, Util.RtcGetSecondsForWindows());
        }

        public int Restart()
        {
            return Conn.SimpleOperation(8193);
        }
    }
}
