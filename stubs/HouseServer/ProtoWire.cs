// Part of the company-server stand-in (stubs/HouseServer): the protobuf wire format of the rented
// service's messages, read and written field by field (the server keeps each record as the bytes
// the client sent and only looks at the fields it needs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace HouseServer
{
    public class ProtoField
    {
        public int Number;
        public int WireType;
        public ulong Value;
        public byte[] Bytes;
    }

    public static class ProtoWire
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1);
        private static readonly long[] ScaleTicks = { TimeSpan.TicksPerDay, TimeSpan.TicksPerHour, TimeSpan.TicksPerMinute, TimeSpan.TicksPerSecond, TimeSpan.TicksPerMillisecond, 1 };

        public static List<ProtoField> Read(byte[] data)
        {
            List<ProtoField> fields = new List<ProtoField>();
            int pos = 0;
            while (pos < data.Length)
            {
                ulong key = ReadVarint(data, ref pos);
                ProtoField field = new ProtoField();
                field.Number = (int)(key >> 3);
                field.WireType = (int)(key & 7);
                switch (field.WireType)
                {
                    case 0:
                        field.Value = ReadVarint(data, ref pos);
                        break;
                    case 1:
                        pos += 8;
                        break;
                    case 2:
                        int length = (int)ReadVarint(data, ref pos);
                        field.Bytes = new byte[length];
                        Array.Copy(data, pos, field.Bytes, 0, length);
                        pos += length;
                        break;
                    case 5:
                        pos += 4;
                        break;
                    default:
                        throw new InvalidDataException("wire type " + field.WireType);
                }
                fields.Add(field);
            }
            return fields;
        }

        /// <summary>
        /// The last value of the field (as protobuf merges), or null.
        /// </summary>
        public static ProtoField Last(List<ProtoField> fields, int number)
        {
            ProtoField last = null;
            foreach (ProtoField field in fields)
            {
                if (field.Number == number)
                {
                    last = field;
                }
            }
            return last;
        }

        public static long Int(List<ProtoField> fields, int number)
        {
            ProtoField field = Last(fields, number);
            return field == null ? 0 : (long)field.Value;
        }

        public static string String(List<ProtoField> fields, int number)
        {
            ProtoField field = Last(fields, number);
            return field == null || field.Bytes == null ? string.Empty : Encoding.UTF8.GetString(field.Bytes);
        }

        /// <summary>
        /// A DateTime as protobuf-net writes it (bcl.DateTime: 1 value, 2 scale); a missing one is
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime DateTime(List<ProtoField> fields, int number)
        {
            ProtoField field = Last(fields, number);
            if (field == null || field.Bytes == null)
            {
                return System.DateTime.MinValue;
            }
            List<ProtoField> parts = Read(field.Bytes);
            ProtoField valueField = Last(parts, 1);
            ProtoField scaleField = Last(parts, 2);
            long value = valueField == null ? 0 : (long)(valueField.Value >> 1) ^ -(long)(valueField.Value & 1);
            int scale = scaleField == null ? 0 : (int)scaleField.Value;
            if (scale == 15)
            {
                return value < 0 ? System.DateTime.MinValue : System.DateTime.MaxValue;
            }
            return Epoch.AddTicks(value * ScaleTicks[scale]);
        }

        public static void WriteVarint(Stream stream, int number, long value)
        {
            WriteKey(stream, number, 0);
            WriteVarint(stream, (ulong)value);
        }

        public static void WriteBytes(Stream stream, int number, byte[] bytes)
        {
            WriteKey(stream, number, 2);
            WriteVarint(stream, (ulong)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        public static void WriteString(Stream stream, int number, string text)
        {
            WriteBytes(stream, number, Encoding.UTF8.GetBytes(text));
        }

        private static void WriteKey(Stream stream, int number, int wireType)
        {
            WriteVarint(stream, (ulong)((number << 3) | wireType));
        }

        private static void WriteVarint(Stream stream, ulong value)
        {
            do
            {
                byte b = (byte)(value & 0x7F);
                value >>= 7;
                stream.WriteByte(value == 0 ? b : (byte)(b | 0x80));
            }
            while (value != 0);
        }

        private static ulong ReadVarint(byte[] data, ref int pos)
        {
            ulong value = 0;
            for (int shift = 0; ; shift += 7)
            {
                byte b = data[pos++];
                value |= (ulong)(b & 0x7F) << shift;
                if ((b & 0x80) == 0)
                {
                    return value;
                }
            }
        }
    }
}
