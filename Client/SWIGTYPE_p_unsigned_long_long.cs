/// <summary>
/// Stores a native address paired with this object in a HandleRef, so the object is not collected
/// during a platform call; getCPtr returns that pair, or a zero address with no owner.
/// </summary>
public class SWIGTYPE_p_unsigned_long_long {
  private System.Runtime.InteropServices.HandleRef swigCPtr;

  internal SWIGTYPE_p_unsigned_long_long(nint cPtr, bool futureUse) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_unsigned_long_long() {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(SWIGTYPE_p_unsigned_long_long obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}
