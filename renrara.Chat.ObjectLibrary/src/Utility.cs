/*
 * Copies property values between two objects of possibly unrelated types by matching public
 * property names through reflection. A value is copied only when the destination property has a
 * non-private instance setter and its type accepts the source type; everything else, including
 * per-property exceptions, is skipped silently.
 */
using System;
using System.Reflection;

namespace renrara.Chat.ObjectLibrary
{
    class Utility
    {
        public static void CopyProperties(object source, object destination)
        {
            // If either are null, throw
            if (source == null || destination == null)
                throw new Exception("Source or/and Destination Objects are null");

            // Getting the Types of the objects
            Type typeDest = destination.GetType();
            // Runtime types are used, so a boxed struct is inspected as its own type, not as
            // object.
            Type typeSrc = source.GetType();

            // Iterate the Properties of the source instance and  
            // populate their destination counterparts  
            PropertyInfo[] srcProps = typeSrc.GetProperties();
            foreach (PropertyInfo srcProp in srcProps)
            {
                if (!srcProp.CanRead)
                {
                    continue;
                }
                // Getter or setter failures, and ambiguous name matches from GetProperty, are
                // swallowed so one bad property does not stop the rest.
                try
                {
                    PropertyInfo targetProperty = typeDest.GetProperty(srcProp.Name);
                    if (targetProperty == null)
                    {
                        continue;
                    }
                    if (!(targetProperty.CanWrite))
                    {
                        continue;
                    }
                    // CanWrite is also true for a private setter, so private setters are excluded
                    // here.
                    if (((targetProperty.GetSetMethod(true) != null) && (targetProperty.GetSetMethod(true).IsPrivate)))
                    {
                        continue;
                    }
                    if (((targetProperty.GetSetMethod(true).Attributes & MethodAttributes.Static) != 0))
                    {
                        continue;
                    }
                    // Assignability only: an int source does not fill a long target, while a
                    // string source fills an object target.
                    if (!(targetProperty.PropertyType.IsAssignableFrom(srcProp.PropertyType)))
                    {
                        continue;
                    }
                    // Passed all tests, lets set the value
                    targetProperty.SetValue(destination, srcProp.GetValue(source, null), null);
                }
                catch
                {
                }
            }
        }
    }
}
