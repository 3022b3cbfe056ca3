/*
 * A typed list of RoutePath objects with its own binary serialization. GetObjectData stores each
 * path under "P" followed by its index, and the deserialization constructor adds back every entry
 * whose name starts with 'P', in enumeration order. Deserialize installs a binder that maps four
 * known type names to the types here. ExchangePathes replaces the contents with clones of another
 * collection.
 */
using System;
using ComponentFactory.Krypton.Toolkit;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.IO;

namespace melveLia.Heroglyph.UI.Routes
{
    [Serializable]
    public class RoutePathCollection : TypedCollection<RoutePath>, ISerializable
    {
        public RoutePathCollection(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoEnumerator wIter = info.GetEnumerator();
            while (wIter.MoveNext())
            {
                SerializationEntry wEntry = wIter.Current;
                // Only the first character is checked. Entries arrive in the order GetObjectData
                // added them (P0, P1 and so on), which keeps the path order.
                if (wEntry.Name[0] == 'P')
                {
                    RoutePath point = (RoutePath)wEntry.Value;
                    Add(point);
                }
            }
        }
        public RoutePathCollection()
        {
        }

        public void ExchangePathes(RoutePathCollection pathes)
        {
            // Clear runs before the copy, so the argument must be a different collection; passing
            // this one leaves it empty.
            Clear();
            foreach (RoutePath path in pathes)
            {
                // Cloning keeps the two collections from sharing RoutePath objects, and the clones
                // have no Route set.
                Add(path.Clone());
            }
        }

        #region Static Deserializer
        public static RoutePathCollection Deserialize(System.Runtime.Serialization.IFormatter formater, Stream stream)
        {
            // The binder stays set on the caller's formatter after the call.
            formater.Binder = new DeserializeBinder();
            RoutePathCollection rpc = (RoutePathCollection)formater.Deserialize(stream);
            return rpc;
        }
        #endregion

        #region DeserializeBinder
        private class DeserializeBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Matches on the full type name alone and ignores assemblyName. Any other name
                // throws NotImplementedException carrying that name, and the exception leaves the
                // Deserialize call.
                switch (typeName)
                {
                    case "melveLia.Heroglyph.UI.Routes.RoutePathCollection":
                        return typeof(RoutePathCollection);
                    case "melveLia.Heroglyph.UI.Routes.RoutePath":
                        return typeof(RoutePath);
                    case "melveLia.Heroglyph.UI.Routes.RoutePointCollection":
                        return typeof(RoutePointCollection);
                    case "melveLia.Heroglyph.UI.Routes.RoutePoint":
                        return typeof(RoutePoint);
                }
                throw new NotImplementedException(typeName);
            }

        }
        #endregion

        #region ISerializable
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            for (int loop = 0; loop < Count; loop++)
            {
                // Keys P0, P1 and onward are what the constructor's first-character test picks up.
                info.AddValue("P" + loop.ToString(), this[loop]);
            }
        }
        #endregion
    }
}
