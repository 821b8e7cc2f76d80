/*
 * Sends one forwarded protobuf package per Write call over an INetLink. A per-instance counter
 * marks the first package with bit 16 and leaves it uncompressed. Later packages whose data
 * exceeds 32 bytes are zlib-compressed, and bit 1 is set, only when compression makes them
 * smaller. The package is then length-prefixed and handed to the link as a PackageOut tagged with
 * its command.
 */
using System;
using System.IO;
using Engine;
using Engine.Utility;
using System.Net.Sockets;
using BelvoDor;
using ProtoBuf;
using ProtoBuf.Meta;
namespace Common.Net
{
    public class VarlenProtobufPackageSerializer
    {
        /// <summary>
        /// 序列化错误处理事件
        /// 反序列化由于需要重新得到长度，无法捕获序列化失败的情况
        /// </summary>
        public event EventHandler<EventArgs<Exception>> Error;
        /// <summary>
        /// Counts writes on this instance only. It decides which package is the first one.
        /// </summary>
        uint count = 0;
        static VarlenProtobufPackageSerializer()
        {
            // Prepares the protobuf serializer for the package type once, before the first write.
            ProtoBuf.Serializer.PrepareSerializer<ForwardNullUserEvtarel_CS>();
        }

        /// <summary>
        /// 写入
        /// </summary>
        /// <param name="package"></param>
        /// <param name="netLink"></param>
        /// <returns></returns>
        public bool Write(ForwardNullUserEvtarel_CS package, INetLink netLink)
        {
            //连接断开，写入失败
            if (netLink == null)
            {
                Log.Error("严重错误：NetLink为空。");
                return false;
            }
            count++;
            if (count == 1)
            {
                package.bitmask |= 16;
            }

            // Example: 100 bytes that compress to 60 are replaced and flagged. If they compress to
            // 120, the original data is sent and bit 1 stays clear.
            if (package.data.Length > 32 && count != 1)
            {
                //紧包压缩
                byte[] compressStr = ZlibCodec.Encode(package.data);
                if (compressStr.Length < package.data.Length)
                {
                    //标记压缩位
                    package.bitmask |= 1;
                    package.data = compressStr;
                }
            }

            //序列化包体
            using (MemoryStream ms = new MemoryStream())
            {
                // The Base128 length prefix lets the receiver split consecutive packages on the
                // stream.
                ProtoBuf.Serializer.SerializeWithLengthPrefix(ms, package, PrefixStyle.Base128);

                string s = string.Format("SEND: {0}\t{1}",
                ms.Length,
                BitConverter.ToString(ms.ToArray()));

                //发送包
                Engine.PackageOut po = new Engine.PackageOut(ms, (int)package.byCmd);
                // The command byte travels beside the serialized body as the out-package's id.
                netLink.SendMsg(po);
            }

            return true;
        }



        /// <summary>
        /// Raises Error with the exception wrapped in EventArgs; does nothing when there are no
        /// subscribers.
        /// </summary>
        internal virtual void OnError(Exception ex)
        {
            if (Error != null)
                Error(this, new EventArgs<Exception>() { Data = ex });
        }

    }
}
