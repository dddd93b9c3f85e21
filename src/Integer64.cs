using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Ceiadapteridatapath
{
/// <summary>
/// Managed wrapper over a native 64-bit integer that stores its upper and lower 32-bit halves as
/// separate fields. Every field access goes through the native handle.
/// </summary>
public class Integer64 : IDisposable {

  // IPC handle of the actual implementation instance in the C library
  private IntPtr mHandle;
  private bool mDisposed;

  // Constructor for a default instance
  public Integer64() {
    mDisposed = false;
    mHandle = CWrapper.ceiadapteridatapath_integer64__construct();
  }

  // Copy constructor
  public Integer64( Integer64 other ) {
    mDisposed = false;
    // Copies the native value, so the two instances do not share a handle.
    mHandle = CWrapper.ceiadapteridatapath_integer64__copy( other.mHandle );
  }

  // Implements IDisposable.
  public void Dispose() {
    // Dispose can be reached from both user code and the finalizer. The flag makes the native
    // release happen once.
    lock( this ) {
      if( !mDisposed ) {
        mDisposed = true;

        CWrapper.ceiadapteridatapath_integer64__remove_ref( mHandle );
      }
    }
  }

  public override bool Equals( Object obj ) {
    return obj is Integer64 && this == (Integer64)obj;
  }

  public override int GetHashCode() {
    // Equal values have equal halves, so this agrees with the native equality check.
    return 0 ^ Upper_Impl.GetHashCode() ^ Lower_Impl.GetHashCode();
  }

  public static bool operator ==( Integer64 lhs, Integer64 rhs ) {
    if( Object.ReferenceEquals(lhs, rhs) )
      return true;

    if( (object)lhs == null || (object)rhs == null )
      return false;

    // Handle adds a reference each time it is read, so both references are removed after the
    // comparison.
    IntPtr lhs_handle = lhs.Handle;
    IntPtr rhs_handle = rhs.Handle;
    bool res = CWrapper.ceiadapteridatapath_integer64__equals( lhs_handle, rhs_handle ) != 0;
    CWrapper.ceiadapteridatapath_integer64__remove_ref( lhs_handle );
    CWrapper.ceiadapteridatapath_integer64__remove_ref( rhs_handle );
    return res;
  }

  public static bool operator !=( Integer64 lhs, Integer64 rhs ) {
    return !( lhs == rhs );
  }

  public override string ToString() {
    StringBuilder buff = new StringBuilder();
    buff.Append( "Integer64" );
    buff.Append("; ");
    buff.Append("upper");
    buff.Append("=");
    buff.Append( Upper.ToString() );
    buff.Append("; ");
    buff.Append("lower");
    buff.Append("=");
    buff.Append( Lower.ToString() );
    return buff.ToString();  }

  /// Provides access to the underlying IPC handle. Please be aware the invocation of this property internally increases the reference count and therefore Dispose() must be called when access is no longer required. 
  internal IntPtr Handle {
    get {
      // When accessing the handle increase reference count and assume caller will dispose the instance
      CWrapper.ceiadapteridatapath_integer64__add_ref( mHandle );
      return mHandle;
    }
  }

  // Constructor that wraps a handle.
  internal Integer64( IntPtr handle ) {
    mDisposed = false;
    // Copies from the handle rather than adopting it, so the caller keeps ownership of the handle
    // it passed.
    mHandle = CWrapper.ceiadapteridatapath_integer64__copy( handle );
  }

  // Destructor, calling Dispose(). Guarantees that references of internal
  // structures are properly reversed.
  ~Integer64() {
    Dispose();
  }

  // Accesses for attributes and structure fields

  private Int32 Upper_Impl {
    get {
      Int32 val;
      // Reading Handle adds a reference, which is balanced by the remove_ref below. The same
      // pairing holds for each accessor.
      IntPtr structHandle = Handle;
      CWrapper.ceiadapteridatapath_integer64_get_upper( structHandle, out val );
      Int32 ret = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__int_t_TO_int( val );
      CWrapper.ceiadapteridatapath_integer64__remove_ref( structHandle );
      return ret;
    }
    set {
      IntPtr structHandle = Handle;
      int val = CeiadapteridatapathConverter.Convert_int_TO_ceiadapteridatapath__int_t( value );
      CWrapper.ceiadapteridatapath_integer64_set_upper( structHandle, val );
      CWrapper.ceiadapteridatapath_integer64__remove_ref( structHandle );
    }

  }

  private Int32 Lower_Impl {
    get {
      Int32 val;
      IntPtr structHandle = Handle;
      CWrapper.ceiadapteridatapath_integer64_get_lower( structHandle, out val );
      Int32 ret = CeiadapteridatapathConverter.Convert_ceiadapteridatapath__int_t_TO_int( val );
      CWrapper.ceiadapteridatapath_integer64__remove_ref( structHandle );
      return ret;
    }
    set {
      IntPtr structHandle = Handle;
      int val = CeiadapteridatapathConverter.Convert_int_TO_ceiadapteridatapath__int_t( value );
      CWrapper.ceiadapteridatapath_integer64_set_lower( structHandle, val );
      CWrapper.ceiadapteridatapath_integer64__remove_ref( structHandle );
    }

  }

  // Public field API
  // Access the upper field type attribute
  /// <summary>
  /// The upper field of the Integer64.
  /// </summary>
  public Int32 Upper {
    get {
      // Use internal for the purpose of documentation
      return Upper_Impl;
    }
    set {
      // Use internal for the purpose of documentation
      Upper_Impl = value;
    }
  }
  // Access the lower field type attribute
  /// <summary>
  /// The lower field of the Integer64.
  /// </summary>
  public Int32 Lower {
    get {
      // Use internal for the purpose of documentation
      return Lower_Impl;
    }
    set {
      // Use internal for the purpose of documentation
      Lower_Impl = value;
    }
  }
}
}
