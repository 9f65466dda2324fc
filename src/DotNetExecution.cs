/*
 * Wraps .NET objects for the VM and runs calls described on its stack. bjc roots an object in a
 * counted CDotNetInstance, and bjd runs operators by finding op_ methods through reflection. bqw
 * and bqq choose a constructor or method by scoring each candidate with bqs against the argument
 * types; only a strictly higher score replaces the current choice, so the first best candidate
 * wins. After a call, bmi writes by-ref arguments and the return value back onto the stack. bmh
 * turns a caught exception into an error that carries it, with the error object always taken from
 * +8 of the operation block.
 */
using System;
using System.IO;
using System.Reflection;

// Creating instances and calling .NET from the VM's stack: CDotNetInstance, CDotNetExecution,
// CDotNetException, CDotNetStream, and the search of constructors and methods on a CDotNetType.
internal partial class Module1
{
  // CDotNetInstance: +4 its CAddRefReleaseNoCheck (the count at +8), +12 the object.
  internal static unsafe CDotNetInstance* bjc(CDotNetInstance* t, object gcObjet)
  {
    *(int*)((nint)t + 8) = 1;
    // bjj prepares the root before bjl stores the object. The count starts at 1 for the caller's
    // reference.
    bjj((GCRootObject*)((nint)t + 12));
    bjl((GCRootObject*)((nint)t + 12), gcObjet);
    return t;
  }

  // CDotNetExecution: +4 its counter.
  internal static unsafe CDotNetExecution* bgf(CDotNetExecution* t)
  {
    *(int*)((nint)t + 4) = 0;
    return t;
  }

  internal static unsafe int bjb(CDotNetInstance* piObj1, CDotNetInstance* piObj2)
  {
    // object.Equals on the unwrapped objects: two nulls give 1, and boxed values compare by their
    // Equals, so two boxed 3s are equal.
    int nResult = object.Equals(aym(piObj1), aym(piObj2)) ? 1 : 0;
    return nResult;
  }

  internal static unsafe CDotNetInstance* bje(CDotNetInstance* piObj1, CDotNetInstance* piObj2, STOperationDotNet* pstOperation)
  {
    // op_Addition is the method a C# + operator compiles to; bjd looks it up on the first
    // operand's type.
    return bjd("op_Addition", piObj1, piObj2, pstOperation);
  }

  internal static unsafe CDotNetInstance* bjf(CDotNetInstance* piObj1, CDotNetInstance* piObj2, STOperationDotNet* pstOperation)
  {
    return bjd("op_Subtraction", piObj1, piObj2, pstOperation);
  }

  internal static unsafe CDotNetInstance* bjg(CDotNetInstance* piObj1, CDotNetInstance* piObj2, STOperationDotNet* pstOperation)
  {
    return bjd("op_Multiply", piObj1, piObj2, pstOperation);
  }

  internal static unsafe CDotNetInstance* bjh(CDotNetInstance* piObj, STOperationDotNet* pstOperation)
  {
    // A null second instance makes bjd pass a single argument.
    return bjd("op_UnaryNegation", piObj, null, pstOperation);
  }

  // Runs the operator of the first instance's type on one or two instances; the result as a new instance.
  internal static unsafe CDotNetInstance* bjd(string gcOperator, CDotNetInstance* piObj1, CDotNetInstance* piObj2, STOperationDotNet* pstOperation)
  {
    CDotNetInstance* pResult = null;
    object[] gcArguments = piObj2 != null ? new object[] { aym(piObj1), aym(piObj2) } : new object[] { aym(piObj1) };
    // A null argument is typed as object, so the lookup still has a type for every position.
    Type[] gcTypes = Array.ConvertAll(gcArguments, gcArgument => gcArgument?.GetType() ?? typeof(object));
    // The search needs an exact public static match on the first operand's type. For example,
    // TimeSpan plus TimeSpan looks up op_Addition(TimeSpan, TimeSpan) on TimeSpan; an operator
    // declared only on the second operand's type is not found.
    MethodInfo gcMethod = gcTypes[0].GetMethod(gcOperator, BindingFlags.Public | BindingFlags.Static, null, gcTypes, null);
    if ((object)gcMethod == null)
    {
      ayx((CXError*)*(int*)((nint)pstOperation + 8), "The type " + gcTypes[0].FullName + " has no operator " + gcOperator + ".");
    }
    else
    {
      try
      {
        // The operator's result is rooted in a new 16-byte instance, so the caller receives its
        // own counted wrapper.
        pResult = bjc((CDotNetInstance*)@new(16u), gcMethod.Invoke(null, gcArguments));
      }
      catch (TargetInvocationException exceptionCaught)
      {
        // Reflection wraps what the operator throws in TargetInvocationException, so the inner
        // message is reported, and the result stays null.
        ayx((CXError*)*(int*)((nint)pstOperation + 8), exceptionCaught.InnerException.Message);
      }
    }
    return pResult;
  }

  internal static unsafe int bji(CDotNetInstance* piObjet, int* nValeur, STOperationDotNet* pstOperation)
  {
    int nResult = 0;
    try
    {
      *nValeur = Convert.ToInt32(aym(piObjet));
      nResult = 1;
    }
    catch (Exception exceptionCaught)
    {
      ayx((CXError*)*(int*)((nint)pstOperation + 8), exceptionCaught.Message);
    }
    return nResult;
  }

  // CDotNetException: +4 its count, +8 its second interface, +16 the exception.
  internal static unsafe CDotNetException* bmc(CDotNetException* t, Exception gcException)
  {
    *(int*)((nint)t + 4) = 1;
    // The same two-step rooting as bjc, at +16.
    bmo((GCRootException*)((nint)t + 16));
    bmq((GCRootException*)((nint)t + 16), gcException);
    return t;
  }

  internal static unsafe IDotNetInstance* bmg(Exception gcException)
  {
    // The exception is wrapped as an ordinary CDotNetInstance, not a CDotNetException.
    IDotNetInstance* piResult = (IDotNetInstance*)bjc((CDotNetInstance*)@new(16u), gcException);
    return piResult;
  }

  // A .NET exception caught in a call: the error names type, method, parameters and the
  // message, and carries the exception.
  internal static unsafe void bmh(int pclErreur, Exception exceptionCaught, char* pszTypeName, char* pszMethodName, char* pszParameters)
  {
    Exception gcException = exceptionCaught;
    // Only one level of TargetInvocationException is removed, so the message is the one the called
    // method threw.
    if (gcException is TargetInvocationException && gcException.InnerException != null)
      gcException = gcException.InnerException;
    ayx((CXError*)pclErreur, azb(pszTypeName) + "." + azb(pszMethodName) + "(" + azb(pszParameters) + "): " + gcException.Message);
    // A 20-byte CDotNetException keeps the exception. Its interface at +8 is attached to the error
    // through bzl.
    CDotNetException* pDotNetException = bmc((CDotNetException*)@new(20u), gcException);
    bzl((CXError*)pclErreur, 0, (CXError.IInfoErreur*)((nint)pDotNetException + 8));
  }

  // After a call: the return value on the level at the stack pointer when asked, and the
  // by-reference parameters back on their levels.
  internal static unsafe int bmi(char* pszTypeName, char* pszMethodName, char* pszParameters, STOperationDotNet* pstOperation, CSLevel* pclPile, int nNbParamPile, int bValeurRetour, object gcValueReturn, object[] gcArgumentsMethod, ParameterInfo[] gcParameters)
  {
    // The loop stops at the smaller of the two counts. Argument nInd sits nNbParamPile - nInd
    // levels of 32 bytes below pclPile: with 2 arguments, argument 0 is at pclPile - 64 and
    // argument 1 at pclPile - 32.
    for (int nInd = 0; nInd < nNbParamPile && nInd < gcParameters.Length; nInd++)
    {
      if (gcParameters[nInd].ParameterType.IsByRef)
        bmd((CSLevel*)((nint)pclPile - (nNbParamPile - nInd) * 32), gcArgumentsMethod[nInd], (IVMExterne*)*(int*)((nint)pstOperation + 4), (CXError*)*(int*)((nint)pstOperation + 8));
    }
    // The return value goes on the level at pclPile itself, just above the arguments.
    if (bValeurRetour != 0)
      bmd(pclPile, gcValueReturn, (IVMExterne*)*(int*)((nint)pstOperation + 4), (CXError*)*(int*)((nint)pstOperation + 8));
    int nResult = 1;
    return nResult;
  }

  // A .NET value as the WLangage value of a stack level.
  internal static unsafe void bmd(CSLevel* pclNiveau, object gcValue, IVMExterne* piVM, CXError* pclErreur)
  {
    ushort nType = azh(gcValue, piVM, pclErreur, pclNiveau, (int*)((nint)pclNiveau + 28));
    // A level keeps its value from +0 and its type code in the CTypeCommun at +20.
    btu((CTypeCommun*)((nint)pclNiveau + 20), nType);
  }

  // CDotNetStream: +12 the stream, +16 its name.
  internal static unsafe CDotNetStream* bot(CDotNetStream* t, Stream gcStream)
  {
    bpc((GCRootStream*)((nint)t + 12));
    bpe((GCRootStream*)((nint)t + 12), gcStream);
    bvz((CTString*)((nint)t + 16));
    FileStream gcFileStream = gcStream as FileStream;
    // The name is a FileStream's path, or otherwise the stream's runtime type name, such as
    // MemoryStream.
    aza((CTString*)((nint)t + 16), gcFileStream != null ? gcFileStream.Name : gcStream.GetType().Name);
    return t;
  }

  // How well parameters take values of these types: 2 exactly, 1 by conversion, 0 not.
  internal static int bqs(ParameterInfo[] gcParameters, Type[] gcTabTypes)
  {
    // Different counts give 0 at once, and the loop does not run. Otherwise the score starts at 2
    // and can only fall.
    int nResult = gcParameters.Length == gcTabTypes.Length ? 2 : 0;
    for (int nInd = 0; nInd < gcTabTypes.Length && nResult != 0; nInd++)
    {
      Type gcParam = gcParameters[nInd].ParameterType;
      if (gcParam.IsByRef)
        gcParam = gcParam.GetElementType();
      if (gcParam == gcTabTypes[nInd])
        continue;
      // An assignable type, such as any type to an object parameter, or any pair of IConvertible
      // types, scores 1. Once the score is 1, later exact matches do not restore 2. For example,
      // parameters (int, string) against types (long, String) score 1, and against (Int32, String)
      // score 2.
      if (gcParam.IsAssignableFrom(gcTabTypes[nInd]) || (typeof(IConvertible).IsAssignableFrom(gcTabTypes[nInd]) && typeof(IConvertible).IsAssignableFrom(gcParam)))
        nResult = 1;
      else
        nResult = 0;
    }
    return nResult;
  }

  internal static unsafe ConstructorInfo bqw(CDotNetType* t, CSLevel* pclPile, int nNbParamPile, STOperationDotNet* pstOperation)
  {
    ConstructorInfo gcResult = null;
    int nBest = 0;
    // brf gives the argument types; when it returns null, no constructor is tried and the error is
    // reported.
    Type[] gcTabTypes = brf(t, pclPile, nNbParamPile, pstOperation);
    if (gcTabTypes != null)
    {
      // GetConstructors() without flags lists only public instance constructors. A score of 0 is
      // never chosen, and a tie keeps the first.
      foreach (ConstructorInfo gcConstructor in brj((GCRootType*)((nint)t + 12)).GetConstructors())
      {
        int nFit = bqs(gcConstructor.GetParameters(), gcTabTypes);
        if (nFit > nBest)
        {
          nBest = nFit;
          gcResult = gcConstructor;
        }
      }
    }
    if ((object)gcResult == null)
      ayx((CXError*)*(int*)((nint)pstOperation + 8), "No constructor of " + brj((GCRootType*)((nint)t + 12)).FullName + " fits the parameters.");
    return gcResult;
  }

  internal static unsafe MethodInfo bqp(CDotNetType* t, STMethodeDotNet* pstMethode, Type[] tabTypeParametre, STOperationDotNet* pstOperation)
  {
    MethodInfo gcResult = null;
    if (tabTypeParametre != null)
      gcResult = brj((GCRootType*)((nint)t + 12)).GetMethod(azb((char*)*(int*)((nint)pstMethode + 4)), cnTousLesMembres, null, tabTypeParametre, null);
    return gcResult;
  }

  internal static unsafe MethodInfo bqq(CDotNetType* t, char* pszNomMethode, Type[] gcTabTypesGenerique, Type[] gcTabTypes, int nNbParamPile, STOperationDotNet* pstOperation)
  {
    MethodInfo gcResult = null;
    int nBest = 0;
    string gcNomMethode = azb(pszNomMethode);
    foreach (MethodInfo gcMethodInfo in bpt(t))
    {
      MethodInfo gcMethod = gcMethodInfo;
      // Candidates with another name or parameter count are skipped before scoring.
      if (gcMethod.Name != gcNomMethode || gcMethod.GetParameters().Length != nNbParamPile)
        continue;
      if (gcTabTypesGenerique != null)
      {
        // With generic arguments, only generic definitions of the same arity are kept, and they
        // are closed over those arguments. Without them, generic definitions are skipped.
        if (!gcMethod.IsGenericMethodDefinition || gcMethod.GetGenericArguments().Length != gcTabTypesGenerique.Length)
          continue;
        gcMethod = gcMethod.MakeGenericMethod(gcTabTypesGenerique);
      }
      else if (gcMethod.IsGenericMethodDefinition)
      {
        continue;
      }
      // With no argument types, every candidate scores 1, so the first one left is chosen. For
      // example, Regex.Replace with two String arguments: Replace(string, string) scores 2 and
      // Replace(string, MatchEvaluator) scores 0.
      int nFit = gcTabTypes != null ? bqs(gcMethod.GetParameters(), gcTabTypes) : 1;
      if (nFit > nBest)
      {
        nBest = nFit;
        gcResult = gcMethod;
      }
    }
    if ((object)gcResult == null)
      ayx((CXError*)*(int*)((nint)pstOperation + 8), "No method " + brj((GCRootType*)((nint)t + 12)).FullName + "." + gcNomMethode + " fits the parameters.");
    return gcResult;
  }

  // Type names, separated by commas, to types: by their name, in the type's assembly or in any loaded one.
  internal static unsafe Type[] bqm(CDotNetType* t, int nNbTypes, char* pszTypes, CXError* pclErreur)
  {
    Type[] gcTabTypes = new Type[nNbTypes];
    char* pszCurType = pszTypes;
    for (int nInd = 0; nInd < nNbTypes; nInd++)
    {
      int nTypeLen = bql(pszCurType);
      string gcTypeName = new string(pszCurType, 0, nTypeLen).Trim();
      // The order is Type.GetType first, then the type's own assembly, then each loaded assembly.
      // The ?? keeps the first match found.
      Type gcType = Type.GetType(gcTypeName) ?? brj((GCRootType*)((nint)t + 12)).Assembly.GetType(gcTypeName);
      foreach (Assembly gcAssembly in AppDomain.CurrentDomain.GetAssemblies())
        gcType = gcType ?? gcAssembly.GetType(gcTypeName);
      if ((object)gcType == null)
      {
        ayx(pclErreur, "The type " + gcTypeName + " is not found.");
        // The first name that is not found ends the search: the array is dropped and null
        // returned.
        return null;
      }
      gcTabTypes[nInd] = gcType;
      // The pointer moves past the name, and past its separator unless the terminator follows.
      // Trim removes the space in "Int32, String".
      pszCurType = pszCurType + nTypeLen;
      if (*pszCurType != '\0')
        pszCurType = pszCurType + 1;
    }
    return gcTabTypes;
  }
}
