/*
 * Wraps a reference-counted native record describing a bitmap: its bitmap id, an engine id, a
 * pixel type, a compression flag, sizes and resolutions in x and y, and a transfer size. Each
 * public property forwards to a private accessor that takes a reference through Handle, converts
 * between managed and native formats, calls the native getter or setter and drops the reference
 * again. The nested bitmap id crosses as its own reference-counted handle and is released
 * separately. Equality is decided natively, while hashing and ToString read every field through
 * these accessors, one native call per field.
 */
namespace Ixvera.IFace.Ceiadapteridatapath
{
    using System.Linq;
    using System.Text;
    using System;
    public class BitmapInfo : global::System.IDisposable {
        /// <summary>
        /// Set once Dispose has released the owned reference; later Dispose calls, including the
        /// finalizer's, do nothing.
        /// </summary>
        private bool mDisposed;
        /// <summary>
        /// Native handle owned by this wrapper; it reaches native calls only through Handle, except
        /// in Dispose and the copy constructor.
        /// </summary>
        private global::System.IntPtr mHandle;
        /// <summary>
        /// Creates a fresh native record; its initial field values are whatever the native
        /// constructor sets.
        /// </summary>
        public BitmapInfo() {
            mDisposed = false;
            mHandle = CWrapper.ceiadapteridatapath_bitmap_info__construct();
        }
        /// <summary>
        /// Copies the other wrapper's native record through copy, so this wrapper holds a handle it
        /// releases by itself.
        /// </summary>
        public BitmapInfo(BitmapInfo other) {
            mDisposed = false;
            mHandle = CWrapper.ceiadapteridatapath_bitmap_info__copy(other.mHandle);
        }
        /// <summary>
        /// The lock keeps concurrent Dispose calls from both passing the flag check and removing
        /// the reference twice.
        /// </summary>
        public void Dispose() {
            lock (this) {
                if (!mDisposed) {
                    mDisposed = true;
                    CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(mHandle);
                }
            }
        }
        /// <summary>
        /// Anything that is not a BitmapInfo, including null, compares unequal; otherwise the ==
        /// operator decides.
        /// </summary>
        public override bool Equals(object obj) {
            return (obj as BitmapInfo == null) ? false : (this == (BitmapInfo)obj);
        }
        public override int GetHashCode() {
            // XOR of all nine field hashes: ints and the enum hash to their own values, the bool
            // to 1 or 0, and the bitmap id to its id. Example: bitmap id 3, engine 1, type Gray
            // (1), compressed false, sizes 4 and 4, resolutions 2 and 2, transfer size 8 gives
            // 3^1^1^0^4^4^2^2^8 = 11, so equal x and y values cancel each other out.
            return 0
            ^ this.BitmapId_Impl.GetHashCode()
            ^ this.EngineId_Impl.GetHashCode()
            ^ this.Type_Impl.GetHashCode()
            ^ this.Compressed_Impl.GetHashCode()
            ^ this.SizeX_Impl.GetHashCode()
            ^ this.SizeY_Impl.GetHashCode()
            ^ this.ResolutionX_Impl.GetHashCode()
            ^ this.ResolutionY_Impl.GetHashCode()
            ^ this.TransferSize_Impl.GetHashCode();
        }
        /// <summary>
        /// A shared reference or a null on either side is settled in managed code; otherwise both
        /// handles are referenced, compared by the native equals, where nonzero means equal, and
        /// released.
        /// </summary>
        public static bool operator ==(BitmapInfo lhs, BitmapInfo rhs) {
            if (object.ReferenceEquals(lhs, rhs)) {
                return true;
            }
            if ((object)lhs == null || (object)rhs == null) {
                return false;
            }
            // Both references taken here are dropped only after the native result has been read
            // into a bool.
            global::System.IntPtr lhsHandle = lhs.Handle;
            global::System.IntPtr rhsHandle = rhs.Handle;
            bool returnValueAsBool = CWrapper.ceiadapteridatapath_bitmap_info__equals(lhsHandle, rhsHandle) != 0;
            CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(lhsHandle);
            CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(rhsHandle);
            return returnValueAsBool;
        }
        public static bool operator !=(BitmapInfo lhs, BitmapInfo rhs) {
            return !(lhs == rhs);
        }
        /// <summary>
        /// Produces one line such as "BitmapInfo; bitmap_id=BitmapId; id=3; engine_id=1; type=Gray;
        /// compressed=False; size_x=4; ...", with the nested id rendered by its own ToString and
        /// every value read natively.
        /// </summary>
        public override string ToString() {
            var builder = new System.Text.StringBuilder();
            builder.Append(@"BitmapInfo");
            builder.Append(@"; bitmap_id=");
            builder.Append(this.BitmapId.ToString());
            builder.Append(@"; engine_id=");
            builder.Append(EngineId);
            builder.Append(@"; type=");
            builder.Append(Type);
            builder.Append(@"; compressed=");
            builder.Append(Compressed);
            builder.Append(@"; size_x=");
            builder.Append(SizeX);
            builder.Append(@"; size_y=");
            builder.Append(SizeY);
            builder.Append(@"; resolution_x=");
            builder.Append(ResolutionX);
            builder.Append(@"; resolution_y=");
            builder.Append(ResolutionY);
            builder.Append(@"; transfer_size=");
            builder.Append(TransferSize);
            return builder.ToString();
        }
        /// <summary>
        /// Adds a native reference on every read, so each caller must release the returned pointer
        /// with remove_ref once done.
        /// </summary>
        internal global::System.IntPtr Handle {
            get {
                CWrapper.ceiadapteridatapath_bitmap_info__add_ref(mHandle);
                return mHandle;
            }
        }
        /// <summary>
        /// Builds a wrapper around a copy of the given native record; the passed pointer stays the
        /// caller's to release.
        /// </summary>
        internal BitmapInfo(global::System.IntPtr handle) {
            mDisposed = false;
            mHandle = CWrapper.ceiadapteridatapath_bitmap_info__copy(handle);
        }
        /// <summary>
        /// Releases the owned reference for wrappers that were never disposed.
        /// </summary>
        ~BitmapInfo() {
            Dispose();
        }
        private BitmapId BitmapId_Impl {
            get {
                global::System.IntPtr bitmapIdAsPtr;
                global::System.IntPtr instanceHandle = Handle;
                // The id pointer from the native getter is released with the bitmap id remove_ref
                // after conversion, in addition to the instance reference taken by Handle.
                CWrapper.ceiadapteridatapath_bitmap_info_get_bitmap_id(instanceHandle, out bitmapIdAsPtr);
                BitmapId bitmapIdReturnValue = CeiadapteridatapathConverter.Convert_ceiadapteridatapath_bitmap_id_h_TO_BitmapId(bitmapIdAsPtr);
                CWrapper.ceiadapteridatapath_bitmap_id__remove_ref(bitmapIdAsPtr);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
                return bitmapIdReturnValue;
            }
            set {
                // The converted id handle is released with the bitmap id remove_ref once
                // set_bitmap_id returns, before the instance reference.
                var valueInCeiadapteridatapathFormat = CeiadapteridatapathConverter.Convert_BitmapId_TO_ceiadapteridatapath_bitmap_id_h(value);
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_set_bitmap_id(instanceHandle, valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_bitmap_id__remove_ref(valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
            }
        }
        /// <summary>
        /// Native int_t values are converted to and from int on each access; no value is cached.
        /// </summary>
        private int EngineId_Impl {
            get {
                int engineIdAsInt;
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_get_engine_id(instanceHandle, out engineIdAsInt);
                int engineIdReturnValue = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__int_t_TO_int(engineIdAsInt);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
                return engineIdReturnValue;
            }
            set {
                // The value is converted before Handle is read, so a failing conversion leaves no
                // reference to drop.
                var valueInCeiadapteridatapathFormat = CeiadapteridatapathConverter.Convert_int_TO_ceiadapteridatapath__int_t(value);
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_set_engine_id(instanceHandle, valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
            }
        }
        /// <summary>
        /// The pixel type crosses the boundary as an int and is mapped to and from BitmapType by
        /// the converter.
        /// </summary>
        private BitmapType Type_Impl {
            get {
                int typeAsInt;
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_get_type(instanceHandle, out typeAsInt);
                BitmapType typeReturnValue = CeiadapteridatapathConverter.Convert_ceiadapteridatapath_bitmap_type_t_TO_BitmapType(typeAsInt);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
                return typeReturnValue;
            }
            set {
                var valueInCeiadapteridatapathFormat = CeiadapteridatapathConverter.Convert_BitmapType_TO_ceiadapteridatapath_bitmap_type_t(value);
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_set_type(instanceHandle, valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
            }
        }
        /// <summary>
        /// The native boolean travels as a single byte and is converted to and from bool.
        /// </summary>
        private bool Compressed_Impl {
            get {
                byte compressedAsByte;
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_get_compressed(instanceHandle, out compressedAsByte);
                bool compressedReturnValue = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__boolean_t_TO_bool(compressedAsByte);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
                return compressedReturnValue;
            }
            set {
                var valueInCeiadapteridatapathFormat = CeiadapteridatapathConverter.Convert_bool_TO_ceiadapteridatapath__boolean_t(value);
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_set_compressed(instanceHandle, valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
            }
        }
        /// <summary>
        /// SizeX, SizeY, ResolutionX, ResolutionY and TransferSize follow the same int pattern: the
        /// setter converts first, then references the instance, calls and releases.
        /// </summary>
        private int SizeX_Impl {
            get {
                int sizeXAsInt;
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_get_size_x(instanceHandle, out sizeXAsInt);
                int sizeXReturnValue = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__int_t_TO_int(sizeXAsInt);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
                return sizeXReturnValue;
            }
            set {
                var valueInCeiadapteridatapathFormat = CeiadapteridatapathConverter.Convert_int_TO_ceiadapteridatapath__int_t(value);
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_set_size_x(instanceHandle, valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
            }
        }
        private int SizeY_Impl {
            get {
                int sizeYAsInt;
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_get_size_y(instanceHandle, out sizeYAsInt);
                int sizeYReturnValue = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__int_t_TO_int(sizeYAsInt);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
                return sizeYReturnValue;
            }
            set {
                var valueInCeiadapteridatapathFormat = CeiadapteridatapathConverter.Convert_int_TO_ceiadapteridatapath__int_t(value);
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_set_size_y(instanceHandle, valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
            }
        }
        private int ResolutionX_Impl {
            get {
                int resolutionXAsInt;
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_get_resolution_x(instanceHandle, out resolutionXAsInt);
                int resolutionXReturnValue = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__int_t_TO_int(resolutionXAsInt);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
                return resolutionXReturnValue;
            }
            set {
                var valueInCeiadapteridatapathFormat = CeiadapteridatapathConverter.Convert_int_TO_ceiadapteridatapath__int_t(value);
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_set_resolution_x(instanceHandle, valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
            }
        }
        private int ResolutionY_Impl {
            get {
                int resolutionYAsInt;
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_get_resolution_y(instanceHandle, out resolutionYAsInt);
                int resolutionYReturnValue = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__int_t_TO_int(resolutionYAsInt);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
                return resolutionYReturnValue;
            }
            set {
                var valueInCeiadapteridatapathFormat = CeiadapteridatapathConverter.Convert_int_TO_ceiadapteridatapath__int_t(value);
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_set_resolution_y(instanceHandle, valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
            }
        }
        /// <summary>
        /// Like the other int fields, a TransferSize read or write costs one native call plus a
        /// reference add and remove.
        /// </summary>
        private int TransferSize_Impl {
            get {
                int transferSizeAsInt;
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_get_transfer_size(instanceHandle, out transferSizeAsInt);
                int transferSizeReturnValue = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__int_t_TO_int(transferSizeAsInt);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
                return transferSizeReturnValue;
            }
            set {
                var valueInCeiadapteridatapathFormat = CeiadapteridatapathConverter.Convert_int_TO_ceiadapteridatapath__int_t(value);
                global::System.IntPtr instanceHandle = Handle;
                CWrapper.ceiadapteridatapath_bitmap_info_set_transfer_size(instanceHandle, valueInCeiadapteridatapathFormat);
                CWrapper.ceiadapteridatapath_bitmap_info__remove_ref(instanceHandle);
            }
        }
        /// <summary>
        /// Public properties only forward to the private accessors, so every read and write is a
        /// native round trip.
        /// </summary>
        public BitmapId BitmapId {
            get{
                return BitmapId_Impl;
            }
            set{
                BitmapId_Impl = value;
            }
        }
        /// <summary>
        /// EngineId is a plain int with no checks in managed code.
        /// </summary>
        public int EngineId {
            get{
                return EngineId_Impl;
            }
            set{
                EngineId_Impl = value;
            }
        }
        public BitmapType Type {
            get{
                return Type_Impl;
            }
            set{
                Type_Impl = value;
            }
        }
        public bool Compressed {
            get{
                return Compressed_Impl;
            }
            set{
                Compressed_Impl = value;
            }
        }
        /// <summary>
        /// SizeX and SizeY are independent; nothing here checks them against TransferSize or
        /// against each other.
        /// </summary>
        public int SizeX {
            get{
                return SizeX_Impl;
            }
            set{
                SizeX_Impl = value;
            }
        }
        public int SizeY {
            get{
                return SizeY_Impl;
            }
            set{
                SizeY_Impl = value;
            }
        }
        /// <summary>
        /// ResolutionX and ResolutionY likewise forward straight to their accessors with no managed
        /// checks.
        /// </summary>
        public int ResolutionX {
            get{
                return ResolutionX_Impl;
            }
            set{
                ResolutionX_Impl = value;
            }
        }
        public int ResolutionY {
            get{
                return ResolutionY_Impl;
            }
            set{
                ResolutionY_Impl = value;
            }
        }
        /// <summary>
        /// TransferSize is not range-checked in managed code before being handed to the converter.
        /// </summary>
        public int TransferSize {
            get{
                return TransferSize_Impl;
            }
            set{
                TransferSize_Impl = value;
            }
        }
    }
}
