// Stands for Partner.Common.ProtoBufSerializer of the outside Partner library: turns the program's
// protobuf messages (classes marked with ProtoBuf.ProtoContract/ProtoMember) into bytes and back.
// protobuf-net does the work; its type model is built from the program's own attributes and field numbers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Partner.Common
{
    public static class ProtoBufSerializer
    {
        private static readonly RuntimeTypeModel _model = CreateModel();
        private static readonly HashSet<Type> _prepared = new HashSet<Type>();

        private static RuntimeTypeModel CreateModel()
        {
            RuntimeTypeModel model = TypeModel.Create();
            model.AutoAddMissingTypes = false;
            return model;
        }

        public static byte[] ToByteArray<T>(T obj)
        {
            Prepare(obj == null ? typeof(T) : obj.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                _model.Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        public static T FromByteArray<T>(byte[] buffer)
        {
            Prepare(typeof(T));
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                return (T)_model.Deserialize(ms, null, typeof(T));
            }
        }

        /// <summary>
        /// Registers the type (and every type its members carry) with protobuf-net: a class marked
        /// ProtoContract gets exactly its ProtoMember fields under their numbers; enums pass their value.
        /// </summary>
        private static void Prepare(Type type)
        {
            lock (_prepared)
            {
                PrepareCore(type);
            }
        }

        private static void PrepareCore(Type type)
        {
            if (type == null || !_prepared.Add(type))
            {
                return;
            }
            if (type.IsArray)
            {
                PrepareCore(type.GetElementType());
                return;
            }
            if (type.IsGenericType)
            {
                foreach (Type arg in type.GetGenericArguments())
                {
                    PrepareCore(arg);
                }
                return;
            }
            if (type.IsEnum)
            {
                _model.Add(type, true).EnumPassthru = true;
                return;
            }
            // a class derived from a contract (a site's reader of HouseData) is written as that contract
            Type contract = type;
            while (contract != null && !contract.IsDefined(typeof(ProtoContractAttribute), false))
            {
                contract = contract.BaseType;
            }
            if (contract == null)
            {
                return;
            }

            MetaType meta = _model.Add(type, false);
            meta.UseConstructor = type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            List<Type> memberTypes = new List<Type>();
            foreach (MemberInfo member in type.GetMembers(flags))
            {
                ProtoMemberAttribute attr = (ProtoMemberAttribute)Attribute.GetCustomAttribute(member, typeof(ProtoMemberAttribute), true);
                if (attr == null || member.IsDefined(typeof(ProtoIgnoreAttribute), true))
                {
                    continue;
                }
                if (member is FieldInfo)
                {
                    memberTypes.Add(((FieldInfo)member).FieldType);
                }
                else if (member is PropertyInfo)
                {
                    memberTypes.Add(((PropertyInfo)member).PropertyType);
                }
                else
                {
                    continue;
                }
                meta.Add(attr.Tag, member.Name);
            }
            foreach (Type memberType in memberTypes)
            {
                PrepareCore(memberType);
            }
        }
    }
}
