using System;
using System.Reflection;
using System.Threading.Tasks;
using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// Helpers shared by the commands and forms.
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// Sends an audit entry for the user to the renrara service.
        /// </summary>
        internal static void SaveAudit(long userID, string note)
        {
            var audit = new Audit { AuditDate = DateTime.Now, AuditNote = note, UserID = userID };
            try
            {
                Task.Run(() => ServiceClient.Log(Encryption.Encrypt(userID.ToString()), Encryption.SerializeAndEncrypt(audit))).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                RevitLogger.Log($"SaveAudit({userID}, {note})", ex);
            }
        }

        /// <summary>
        /// Copies the values of the readable properties of the source into the writable properties of the same name of a new target.
        /// </summary>
        internal static TTarget CopyObjectValues<TSource, TTarget>(TSource source) where TTarget : new()
        {
            TTarget target = new TTarget();
            foreach (PropertyInfo property in typeof(TSource).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    continue;

                PropertyInfo targetProperty = typeof(TTarget).GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance);
                if (targetProperty == null || !targetProperty.CanWrite || !targetProperty.PropertyType.IsAssignableFrom(property.PropertyType))
                    continue;

                targetProperty.SetValue(target, property.GetValue(source));
            }
            return target;
        }

        /// <summary>
        /// The value, or the default when it is null or DBNull.
        /// </summary>
        internal static T ConvertNull<T>(this object value, T defaultValue)
        {
            if (value == null || value == DBNull.Value)
                return defaultValue;
            return (T)Convert.ChangeType(value, typeof(T));
        }
    }
}
