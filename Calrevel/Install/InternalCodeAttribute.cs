/*
 * Attaches internal codes to enum fields. Several can be stacked on one field, and lookups such as
 * GetApplicationType and ToProductDisplayName match any of them.
 */
using System;

namespace Calrevel.Install {
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    internal class InternalCodeAttribute : Attribute {
        #region Properties

        private readonly string _internalCode;

        public InternalCodeAttribute(string internalCode) {
            _internalCode = internalCode;
        }

        public string InternalCode {
            get { return _internalCode; }
        }

        #endregion
    }
}
