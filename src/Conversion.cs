/*
 * Converts values between .NET and the VM's stack levels, and reports WLangage errors. azh writes
 * a .NET object into a raw slot and returns the WLangage type code for it. azi does the reverse:
 * it reads a slot by its type code, boxes the value, then converts it to the type a parameter
 * wants. bri is azi with the VM and the error taken from an operation block at +4 and +8. Every
 * failure goes through ayx, which copies the message into unmanaged memory for the error object.
 */
using System;
using System.Runtime.InteropServices;

// Values between WLangage and .NET (type codes as azg knows them), and the WLangage errors.
internal partial class Module1
{
  internal static unsafe void ayq(uint nErreur)
  {
    // The text is built in unmanaged Unicode memory because the char* overload takes a pointer;
    // the finally frees it even when that overload throws.
    char* pszMessage = (char*)Marshal.StringToHGlobalUni("WLangage error " + nErreur.ToString());
    try
    {
      ayq(pszMessage);
    }
    finally
    {
      Marshal.FreeHGlobal(new IntPtr(pszMessage));
    }
  }

  internal static unsafe void ayx(CXError* pclErreur, string gcMessage)
  {
    // The buffer is freed as soon as bvp returns, so the pointer is valid only during that call.
    // With a null error, the message is dropped and nothing else happens.
    char* pszMessage = (char*)Marshal.StringToHGlobalUni(gcMessage);
    if (pclErreur != null)
      bvp(pclErreur, pszMessage);
    Marshal.FreeHGlobal(new IntPtr(pszMessage));
  }

  // A decimal as the VM's IDecimal: its 16 bytes in a block of the host's memory.
  internal static unsafe IDecimal* ayu(decimal stDecimal, IVMExterne* piVM)
  {
    // 16 bytes is the size of a decimal, so the whole value fits. piVM is not read.
    IDecimal* piDecimal = (IDecimal*)@new(16u);
    *(decimal*)piDecimal = stDecimal;
    return piDecimal;
  }

  internal static unsafe ushort azh(object pObject, System.Type tTypeObject, IVMExterne* piVM, CXError* pclError, void* pVal, int* pbSpecial)
  {
    // pbSpecial is cleared first, so only the wrapped-object branch leaves it at 1. A null object
    // gives code 0 and leaves pVal untouched.
    ushort nEType;
    *pbSpecial = 0;
    if (pObject == null)
    {
      nEType = 0;
    }
    else
    {
      // The switch is on tTypeObject's code and the cast is on pObject, so the two must agree. An
      // enum reports its underlying type's code, and unboxing to that type works, so an
      // Int32-based enum goes out as code 8.
      switch (System.Type.GetTypeCode(tTypeObject))
      {
        case TypeCode.Boolean:
          *(int*)pVal = (bool)pObject ? 1 : 0;
          nEType = 1;
          break;
        case TypeCode.Byte:
          *(byte*)pVal = (byte)pObject;
          nEType = 2;
          break;
        case TypeCode.UInt16:
          *(ushort*)pVal = (ushort)pObject;
          nEType = 3;
          break;
        case TypeCode.UInt32:
          *(uint*)pVal = (uint)pObject;
          nEType = 4;
          break;
        case TypeCode.UInt64:
          *(ulong*)pVal = (ulong)pObject;
          nEType = 5;
          break;
        case TypeCode.SByte:
          *(sbyte*)pVal = (sbyte)pObject;
          nEType = 6;
          break;
        case TypeCode.Int16:
          *(short*)pVal = (short)pObject;
          nEType = 7;
          break;
        case TypeCode.Int32:
          *(int*)pVal = (int)pObject;
          nEType = 8;
          break;
        case TypeCode.Int64:
          *(long*)pVal = (long)pObject;
          nEType = 9;
          break;
        case TypeCode.Decimal:
          // The decimal's code comes from ayv, not from a fixed value.
          nEType = ayv(pVal, (decimal)pObject, piVM);
          break;
        case TypeCode.Single:
          *(float*)pVal = (float)pObject;
          nEType = 11;
          break;
        case TypeCode.Double:
          *(double*)pVal = (double)pObject;
          nEType = 12;
          break;
        case TypeCode.Char:
          *(char*)pVal = (char)pObject;
          nEType = 17;
          break;
        case TypeCode.String:
          // As in bot and bpj, bvz is called on the CTString before aza stores the text.
          bvz((CTString*)pVal);
          aza((CTString*)pVal, (string)pObject);
          nEType = 16;
          break;
        case TypeCode.DateTime:
          DateTime gcDateTime = (DateTime)pObject;
          ayy((CDateTime*)pVal, ref gcDateTime);
          nEType = 26;
          break;
        default:
          // TimeSpan and IntPtr have TypeCode.Object and so reach this branch. A TimeSpan is
          // stored as whole milliseconds: the cast drops the fraction, so 1.9 ms becomes 1. azi's
          // case 27 rebuilds it.
          if (pObject is TimeSpan gcDuree)
          {
            *(long*)pVal = (long)gcDuree.TotalMilliseconds;
            nEType = 27;
          }
          else if (pObject is IntPtr gcIntPtr)
          {
            *(int*)pVal = gcIntPtr.ToInt32();
            nEType = 15;
          }
          else
          {
            *(int*)pVal = (int)bjc((CDotNetInstance*)@new(16u), pObject);
            *pbSpecial = 1;
            nEType = 72;
          }
          break;
      }
    }
    return nEType;
  }

  internal static unsafe int azi(ref object ppObject, ushort eType, System.Type pgcTypeVoulu, CSLevel* pclLevel, IVMExterne* piVM, CXError* pclError)
  {
    object gcValue = null;
    // The result stays 1 unless the code is unknown or the conversion fails; code 0 yields null
    // with a result of 1.
    int nResult = 1;
    switch (eType)
    {
      case 0:
        break;
      case 1:
        gcValue = *(int*)pclLevel != 0;
        break;
      case 2:
        gcValue = *(byte*)pclLevel;
        break;
      case 3:
        gcValue = *(ushort*)pclLevel;
        break;
      case 4:
      case 14:
        gcValue = *(uint*)pclLevel;
        break;
      case 5:
        gcValue = *(ulong*)pclLevel;
        break;
      case 6:
        gcValue = *(sbyte*)pclLevel;
        break;
      case 7:
        gcValue = *(short*)pclLevel;
        break;
      case 8:
        gcValue = *(int*)pclLevel;
        break;
      case 9:
        gcValue = *(long*)pclLevel;
        break;
      case 10:
      case 13:
        // Codes 10 and 13 hold the address of a 16-byte decimal, as ayu builds, not the decimal
        // itself.
        gcValue = *(decimal*)*(int*)pclLevel;
        break;
      case 11:
        gcValue = *(float*)pclLevel;
        break;
      case 12:
        gcValue = *(double*)pclLevel;
        break;
      case 15:
        gcValue = new IntPtr(*(int*)pclLevel);
        break;
      case 17:
      case 81:
        gcValue = *(char*)pclLevel;
        break;
      case 16:
      case 18:
      case 19:
      case 21:
      case 22:
      case 23:
      case 110:
        // Every code in this group is read as text through bwa and azb.
        gcValue = azb(bwa((CTString*)pclLevel));
        break;
      case 24:
      case 25:
      case 26:
      case 128:
      case 129:
        gcValue = ayz((CDateTime*)pclLevel);
        break;
      case 27:
        gcValue = TimeSpan.FromMilliseconds(*(long*)pclLevel);
        break;
      case 72:
      case 4168:
        // The level holds a CDotNetInstance address, as azh writes for code 72, and aym returns
        // its object.
        gcValue = aym((CDotNetInstance*)*(int*)pclLevel);
        break;
      default:
        ayx(pclError, "The WLangage type " + eType.ToString() + " has no .NET equivalent.");
        nResult = 0;
        break;
    }
    if (gcValue != null && (object)pgcTypeVoulu != null)
    {
      // By-ref types use their element type, and Nullable<T> uses T. For example, code 8 holding 5
      // with a wanted type of ref long gives long. An int is not a long, so ChangeType returns 5L.
      System.Type gcType = pgcTypeVoulu.IsByRef ? pgcTypeVoulu.GetElementType() : pgcTypeVoulu;
      gcType = Nullable.GetUnderlyingType(gcType) ?? gcType;
      if (!gcType.IsInstanceOfType(gcValue))
      {
        try
        {
          // For an enum, Enum.ToObject maps the number to a member: 1 with DayOfWeek gives Monday.
          // Any other type goes through Convert.ChangeType.
          gcValue = gcType.IsEnum ? Enum.ToObject(gcType, gcValue) : Convert.ChangeType(gcValue, gcType);
        }
        catch (Exception exceptionCaught)
        {
          // A failed conversion is reported with the exception's own message, and the output
          // becomes null with a result of 0.
          ayx(pclError, exceptionCaught.Message);
          gcValue = null;
          nResult = 0;
        }
      }
    }
    ppObject = gcValue;
    return nResult;
  }

  internal static unsafe int bri(ref object ppObjectOUT, CSLevel* pclNiveauPile, System.Type pgcTypeVoulu, STOperationDotNet* pstOperation)
  {
    // The operation block holds the VM at +4 and the error at +8. bwl reads the level's type code.
    int nResult = azi(ref ppObjectOUT, bwl(pclNiveauPile), pgcTypeVoulu, pclNiveauPile, (IVMExterne*)*(int*)((nint)pstOperation + 4), (CXError*)*(int*)((nint)pstOperation + 8));
    return nResult;
  }

  // A COM object on the stack: COM does not exist on this platform, so this fails as COM does.
  internal static unsafe int brh(ref object ppObjectOUT, int piUnknown, System.Type pgcTypeVoulu, STOperationDotNet* pstOperation)
  {
    // piUnknown is not read: the output is null and the result is 0 in every case.
    ppObjectOUT = null;
    ayx((CXError*)*(int*)((nint)pstOperation + 8), new COMException("COM objects are not available on this platform.").Message);
    return 0;
  }
}
