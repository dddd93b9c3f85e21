/*
 * Wraps a reference-counted native bitmap id object that holds one integer. Every native access
 * goes through Handle, which adds a reference that the caller then drops with remove_ref, so each
 * getter, setter and comparison leaves the count as it found it. The wrapper owns one reference of
 * its own, taken by construct or copy and released once by Dispose or the finalizer. Equality and
 * hashing both read through native calls rather than cached fields.
 */
namespace Ixvera.IFace.Ceiadapteridatapath
{
    using System.Linq;
    using System.Text;
    using System;
    public class BitmapId : global::System.IDisposable {
        /// <summary>
        /// Guards Dispose so the owned reference is removed at most once, even when Dispose and the
        /// finalizer both run.
        /// </summary>
        private bool mDisposed;
        private global::System.IntPtr mHandle;
        public BitmapId() {
            mDisposed = false;
            mHandle = CWrapper.ceiadapteridatapath_bitmap_id__construct();
        }
        /// <summary>
        /// Gets a separate handle through copy from the other wrapper's handle, so each wrapper
        /// later releases only the handle it holds.
        /// </summary>
        public BitmapId(BitmapId other) {
            mDisposed = false;
            mHandle = CWrapper.ceiadapteridatapath_bitmap_id__copy(other.mHandle);
        }
        public void Dispose() {
            lock (this) {
                if (!mDisposed) {
                    mDisposed = true;
                    CWrapper.ceiadapteridatapath_bitmap_id__remove_ref(mHandle);
                }
            }
        }
        public override bool Equals(object obj) {
            return (obj as BitmapId == null) ? false : (this == (BitmapId)obj);
        }
        public override int GetHashCode() {
            // An int hashes to itself, so an id of 42 hashes to 42, and the XOR with 0 leaves it
            // unchanged.
            return 0
            ^ this.Id_Impl.GetHashCode();
        }
        /// <summary>
        /// Identical references and nulls are settled without native calls; otherwise both handles
        /// are taken, compared natively, and released again before returning.
        /// </summary>
        public static bool operator ==(BitmapId lhs, BitmapId rhs) {
            if (object.ReferenceEquals(lhs, rhs)) {
                return true;
            }
            if ((object)lhs == null || (object)rhs == null) {
                return false;
            }
            global::System.IntPtr lhsHandle = lhs.Handle;
            global::System.IntPtr rhsHandle = rhs.Handle;
            bool returnValueAsBool = CWrapper.ceiadapteridatapath_bitmap_id__equals(lhsHandle, rhsHandle) != 0;
            CWrapper.ceiadapteridatapath_bitmap_id__remove_ref(lhsHandle);
            CWrapper.ceiadapteridatapath_bitmap_id__remove_ref(rhsHandle);
            return returnValueAsBool;
        }
        public static bool operator !=(BitmapId lhs, BitmapId rhs) {
            return !(lhs == rhs);
        }
        /// <summary>
        /// For an id of 7 this yields "BitmapId; id=7".
        /// </summary>
        public override string ToString() {
            var builder = new System.Text.StringBuilder();
            builder.Append(@"BitmapId");
            builder.Append(@"; id=");
            builder.Append(Id);
            return builder.ToString();
        }
        internal global::System.IntPtr Handle {
            get {
                CWrapper.ceiadapteridatapath_bitmap_id__add_ref(mHandle);
                return mHandle;
            }
        }
        internal BitmapId(global::System.IntPtr handle) {
            mDisposed = false;
            mHandle = CWrapper.ceiadapteridatapath_bitmap_id__copy(handle);
        }
        ~BitmapId() {
            Dispose();
        }
        private int Id_Impl {
            get {
                int idAsInt;
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_id_get_id(instanceHandle, out idAsInt);
                int idReturnValue = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__int_t_TO_int(idAsInt);
                CWrapper.ceiadapteridatapath_bitmap_id__remove_ref(instanceHandle);
                return idReturnValue;
            }
            set {
                var valueInCeiadapteridatapathFormat = CeiadapteridatapathConverter.Convert_int_TO_ceiadapteridatapath__int_t(value);
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_id_set_id(instanceHandle, valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_bitmap_id__remove_ref(instanceHandle);
            }
        }
        public int Id {
            get{
                return Id_Impl;
            }
            set{
                Id_Impl = value;
            }
        }
    }
}
