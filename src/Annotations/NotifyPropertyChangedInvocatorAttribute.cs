using System;

namespace IsokorbKST.Annotations
{
    /// <summary>
    /// Kennzeichnet eine Methode, die PropertyChanged für die übergebene Eigenschaft auslöst.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        public NotifyPropertyChangedInvocatorAttribute() { }

        public NotifyPropertyChangedInvocatorAttribute(string parameterName)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; }
    }
}
