/*
 * Wraps a reference-counted native object that holds one string id. Reads and writes go through
 * Handle, which adds a reference that each accessor removes again, and the string itself crosses
 * as a temporary native string that is destructed right after use on both paths. The wrapper's own
 * reference comes from construct or copy and is released once, by Dispose or the finalizer.
 */
namespace Ixvera.IFace.Ceiadapteridatapath
{
    using System.Linq;
    using System.Text;
    using System;
    public class RipUnitId : global::System.IDisposable {
        /// <summary>
        /// Ensures the owned reference is removed only on the first Dispose.
        /// </summary>
        private bool mDisposed;
        private global::System.IntPtr mHandle;
        public RipUnitId() {
            mDisposed = false;
            mHandle = CWrapper.ceiadapteridatapath_rip_unit_id__construct();
        }
        /// <summary>
        /// Copies through the other wrapper's raw handle, so each wrapper releases only the handle
        /// it holds.
        /// </summary>
        public RipUnitId(RipUnitId other) {
            mDisposed = false;
            mHandle = CWrapper.ceiadapteridatapath_rip_unit_id__copy(other.mHandle);
        }
        public void Dispose() {
            lock (this) {
                if (!mDisposed) {
                    mDisposed = true;
                    CWrapper.ceiadapteridatapath_rip_unit_id__remove_ref(mHandle);
                }
            }
        }
        public override bool Equals(object obj) {
            return (obj as RipUnitId == null) ? false : (this == (RipUnitId)obj);
        }
        public override int GetHashCode() {
            // A null id hashes to 0 through the null-conditional; otherwise the string's own hash
            // is used.
            return 0
            ^ (this.Id_Impl?.GetHashCode() ?? 0);
        }
        /// <summary>
        /// Nulls and identical references are answered in managed code; only two distinct non-null
        /// wrappers reach the native equals.
        /// </summary>
        public static bool operator ==(RipUnitId lhs, RipUnitId rhs) {
            if (object.ReferenceEquals(lhs, rhs)) {
                return true;
            }
            if ((object)lhs == null || (object)rhs == null) {
                return false;
            }
            global::System.IntPtr lhsHandle = lhs.Handle;
            global::System.IntPtr rhsHandle = rhs.Handle;
            bool returnValueAsBool = CWrapper.ceiadapteridatapath_rip_unit_id__equals(lhsHandle, rhsHandle) != 0;
            CWrapper.ceiadapteridatapath_rip_unit_id__remove_ref(lhsHandle);
            CWrapper.ceiadapteridatapath_rip_unit_id__remove_ref(rhsHandle);
            return returnValueAsBool;
        }
        public static bool operator !=(RipUnitId lhs, RipUnitId rhs) {
            return !(lhs == rhs);
        }
        /// <summary>
        /// StringBuilder appends nothing for a null string, so a null id gives "RipUnitId; id=".
        /// </summary>
        public override string ToString() {
            var builder = new System.Text.StringBuilder();
            builder.Append(@"RipUnitId");
            builder.Append(@"; id=");
            builder.Append(Id);
            return builder.ToString();
        }
        internal global::System.IntPtr Handle {
            get {
                CWrapper.ceiadapteridatapath_rip_unit_id__add_ref(mHandle);
                return mHandle;
            }
        }
        internal RipUnitId(global::System.IntPtr handle) {
            mDisposed = false;
            mHandle = CWrapper.ceiadapteridatapath_rip_unit_id__copy(handle);
        }
        ~RipUnitId() {
            Dispose();
        }
        private string Id_Impl {
            get {
                global::System.IntPtr idAsPtr;
                global::System.IntPtr instanceHandle = Handle;
                // The native string returned through out is destructed right after conversion,
                // before the instance reference is dropped.
                CWrapper.ceiadapteridatapath_rip_unit_id_get_id(instanceHandle, out idAsPtr);
                string idReturnValue = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__string_h_TO_string(idAsPtr);
                CWrapper.ceiadapteridatapath_string__destruct(idAsPtr);
                CWrapper.ceiadapteridatapath_rip_unit_id__remove_ref(instanceHandle);
                return idReturnValue;
            }
            set {
                // A temporary native string is made from the value and destructed after set_id
                // returns; converting before Handle means a failed conversion takes no reference.
                var valueInCeiadapteridatapathFormat = CeiadapteridatapathConverter.Convert_string_TO_ceiadapteridatapath__string_h(value);
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_rip_unit_id_set_id(instanceHandle, valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_string__destruct(valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_rip_unit_id__remove_ref(instanceHandle);
            }
        }
        public string Id {
            get{
                return Id_Impl;
            }
            set{
                Id_Impl = value;
            }
        }
    }
}
