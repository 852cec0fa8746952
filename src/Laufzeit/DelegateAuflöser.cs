using System;
using System.Reflection;

namespace Laufzeit
{
    internal class DelegateAuflöser
    {
        internal static Module Modul;
        internal delegate void ObjektAktion(object o);

        static DelegateAuflöser()
        {
            Modul = typeof(DelegateAuflöser).Assembly.ManifestModule;
        }

        internal static void LöseDelegatesAuf(int typemdt)
        {
            Type type;
            // Adds the metadata table prefix for TypeDef to the given row number to form a type
            // token.
            type = Modul.ResolveType(33554432 + typemdt);
            FieldInfo[] fields = type.GetFields();
            foreach (FieldInfo feld in fields)
            {
                // Each field's token is turned into a method token by adding the MethodDef table
                // offset, so field and method rows must line up one to one.
                MethodInfo methode = (MethodInfo)Modul.ResolveMethod(feld.MetadataToken + 100663296);
                // Binds each static field to a delegate of the field's own type; a signature
                // mismatch throws here.
                feld.SetValue(null, Delegate.CreateDelegate(feld.FieldType, methode));
            }
        }
    }
}
