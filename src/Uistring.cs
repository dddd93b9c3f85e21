/*
 * Wraps a reference-counted native object that holds a single string in Data. Handle adds a
 * reference for each native call, and every accessor, comparison and hash releases it afterward,
 * while the string travels as a temporary native string destructed on both the read and write
 * paths. The wrapper's own reference, from construct or copy, is dropped once through Dispose or
 * the finalizer.
 */
namespace Ixvera.IFace.Ceiadapteridatapath
{
    using System.Linq;
    using System.Text;
    using System;
    public class Uistring : global::System.IDisposable {
        /// <summary>
        /// Checked under the lock so that a second Dispose, or the finalizer after an explicit
        /// Dispose, does nothing.
        /// </summary>
        private bool mDisposed;
        private global::System.IntPtr mHandle;
        public Uistring() {
            mDisposed = false;
            mHandle = CWrapper.ceiadapteridatapath_uistring__construct();
        }
        /// <summary>
        /// The copy is taken from the other wrapper's handle directly, without an add_ref through
        /// Handle.
        /// </summary>
        public Uistring(Uistring other) {
            mDisposed = false;
            mHandle = CWrapper.ceiadapteridatapath_uistring__copy(other.mHandle);
        }
        public void Dispose() {
            lock (this) {
                if (!mDisposed) {
                    mDisposed = true;
                    CWrapper.ceiadapteridatapath_uistring__remove_ref(mHandle);
                }
            }
        }
        public override bool Equals(object obj) {
            return (obj as Uistring == null) ? false : (this == (Uistring)obj);
        }
        public override int GetHashCode() {
            // Null data hashes to 0; any other value contributes its string hash, unchanged by the
            // XOR with 0.
            return 0
            ^ (this.Data_Impl?.GetHashCode() ?? 0);
        }
        /// <summary>
        /// Reference-equal or null operands never reach native code; distinct wrappers are compared
        /// by the native equals, where nonzero means equal.
        /// </summary>
        public static bool operator ==(Uistring lhs, Uistring rhs) {
            if (object.ReferenceEquals(lhs, rhs)) {
                return true;
            }
            if ((object)lhs == null || (object)rhs == null) {
                return false;
            }
            global::System.IntPtr lhsHandle = lhs.Handle;
            global::System.IntPtr rhsHandle = rhs.Handle;
            bool returnValueAsBool = CWrapper.ceiadapteridatapath_uistring__equals(lhsHandle, rhsHandle) != 0;
            CWrapper.ceiadapteridatapath_uistring__remove_ref(lhsHandle);
            CWrapper.ceiadapteridatapath_uistring__remove_ref(rhsHandle);
            return returnValueAsBool;
        }
        public static bool operator !=(Uistring lhs, Uistring rhs) {
            return !(lhs == rhs);
        }
        /// <summary>
        /// Data "abc" prints as "Uistring; data=abc"; null data prints nothing after the equals
        /// sign.
        /// </summary>
        public override string ToString() {
            var builder = new System.Text.StringBuilder();
            builder.Append(@"Uistring");
            builder.Append(@"; data=");
            builder.Append(Data);
            return builder.ToString();
        }
        internal global::System.IntPtr Handle {
            get {
                CWrapper.ceiadapteridatapath_uistring__add_ref(mHandle);
                return mHandle;
            }
        }
        /// <summary>
        /// Wraps a copy of an incoming native pointer, leaving the original for its owner to
        /// release.
        /// </summary>
        internal Uistring(global::System.IntPtr handle) {
            mDisposed = false;
            mHandle = CWrapper.ceiadapteridatapath_uistring__copy(handle);
        }
        ~Uistring() {
            Dispose();
        }
        private string Data_Impl {
            get {
                global::System.IntPtr dataAsPtr;
                global::System.IntPtr instanceHandle = Handle;
                // After conversion the out string is destructed first, and only then is the
                // instance reference dropped.
                CWrapper.ceiadapteridatapath_uistring_get_data(instanceHandle, out dataAsPtr);
                string dataReturnValue = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__string_h_TO_string(dataAsPtr);
                CWrapper.ceiadapteridatapath_string__destruct(dataAsPtr);
                CWrapper.ceiadapteridatapath_uistring__remove_ref(instanceHandle);
                return dataReturnValue;
            }
            set {
                // Conversion happens before Handle, and the temporary native string is destructed
                // only after set_data has used it.
                var valueInCeiadapteridatapathFormat = CeiadapteridatapathConverter.Convert_string_TO_ceiadapteridatapath__string_h(value);
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_uistring_set_data(instanceHandle, valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_string__destruct(valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_uistring__remove_ref(instanceHandle);
            }
        }
        public string Data {
            get{
                return Data_Impl;
            }
            set{
                Data_Impl = value;
            }
        }
    }
}
