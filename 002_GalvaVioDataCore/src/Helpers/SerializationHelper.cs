/*
 * Converts objects to and from XElement with XmlSerializer, buffering through a MemoryStream, and
 * offers a reflection-based form for LINQ to SQL entities that writes each public property with a
 * non-null value as a child element while skipping association properties.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
using System.Data.Linq.Mapping;

namespace Galvavio.Data.Core.Helpers
{
    public static class SerializationHelper
    {
        public static XElement Serialize<T>(T t)
        {
            using (var res = new System.IO.MemoryStream())
            {
                var xml = new System.Xml.Serialization.XmlSerializer(typeof(T));
                xml.Serialize(res, t);
                // Serializing leaves the stream positioned at its end, so it is rewound before
                // XElement.Load reads it back.
                res.Seek(0, System.IO.SeekOrigin.Begin);
                return XElement.Load(res);
            }
        }


        public static XElement Serialize(Type propertyType, object value)
        {
            using (var res = new System.IO.MemoryStream())
            {
                var xml = new System.Xml.Serialization.XmlSerializer(propertyType);
                xml.Serialize(res, value);
                res.Seek(0, System.IO.SeekOrigin.Begin);
                return XElement.Load(res);
            }
        }

        public static XElement SerializeLinqToSqlEntity<T>(T entity)
        {
           PropertyInfo [] ps= typeof(T).GetProperties();
           // The root is named from the static type T, so an entity passed as a base-class type is
           // named after that base.
           XElement output = new XElement(typeof(T).Name);
            var typeToExclude = typeof(AssociationAttribute);
            for(int i=0;i<ps.Length;i++)
            {
                var p = ps[i];
                // The attribute type is compared exactly, so only AssociationAttribute itself
                // excludes a property, and related entities are kept out of the output.
                if (p.GetCustomAttributes(true).Where(a => a.GetType() == typeToExclude).Count() == 0)
                {
                    var o = p.GetValue(entity, null);
                    if (o != null)
                    {
                        output.Add(new XElement(p.Name, o));
                    }
                }
            }
            return output;
            
        }


        public static T Deserialize<T>(XElement xml) where T : class
        {
            System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(T));
            // The as cast returns null instead of throwing when the deserialized object is not a
            // T.
            return xs.Deserialize(xml.CreateReader()) as T;
        }



        public static object Deserialize(Type t, XElement xml)
        {
            System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(t);
            return xs.Deserialize(xml.CreateReader());
        }


    }
}
