// Stand-in for the WLangage virtual machine, the host program (CAccesVM, IVMExterne): it is not
// rebuilt. It holds what the VM would run as compiled WLangage as host code registered by id
// (VMHote), the current call's stack of 32-byte levels (CSLevel: value +0, CTypeCommun +20,
// special +28; level 0 is the return value, parameters from 1), and the VM's error state.
using System;
using System.Collections.Generic;

internal struct CAccesVM { }
internal struct IVMExterne { }
internal struct CSLevel { }

// Code of the VM: reads its parameter levels and writes its return level; throwing is failing.
internal unsafe delegate void ProcedureWL(CSLevel* pclParametres, int nNbParametres, CSLevel* pclRetour);

internal static class VMHote
{
  internal const int cnNbNiveaux = 33;
  internal static readonly Dictionary<(int, ulong, ulong), ProcedureWL> gtabCode = new Dictionary<(int, ulong, ulong), ProcedureWL>();
  internal static unsafe CSLevel* gpclNiveaux;
  internal static int gnNbParametres;
  internal static bool gbErreur;
  internal static bool gbTerminee;
  internal static int gnNbLiberations;
  internal static unsafe CXError* gpclErreur;
  internal static unsafe IVMExterne* gpiVM;

  internal static void EnregistreProcedure(ulong qwIdProcedure, ProcedureWL pProcedure)
  {
    gtabCode[(0, qwIdProcedure, 0)] = pProcedure;
  }

  internal static void EnregistreMethode(uint nIdObjet, uint nIdMethode, ProcedureWL pMethode)
  {
    gtabCode[(1, nIdObjet, nIdMethode)] = pMethode;
  }

  internal static void EnregistreMethodeClasse(ulong qwIdObjet, uint dwIdCode, ProcedureWL pMethode)
  {
    gtabCode[(2, qwIdObjet, dwIdCode)] = pMethode;
  }

  internal static unsafe int nExecute((int, ulong, ulong) stCle)
  {
    string sErreur = null;
    if (gbTerminee)
      sErreur = "The WLangage virtual machine has ended.";
    else if (!gtabCode.TryGetValue(stCle, out ProcedureWL pCode))
      sErreur = "Unknown WLangage code " + stCle.Item2 + "/" + stCle.Item3 + ".";
    else
    {
      try
      {
        pCode((CSLevel*)((nint)gpclNiveaux + 32), gnNbParametres, gpclNiveaux);
      }
      catch (Exception ex)
      {
        sErreur = ex.Message;
      }
    }
    if (sErreur != null)
    {
      fixed (char* pszErreur = sErreur)
        Module1.bvp(gpclErreur, pszErreur);
      gbErreur = true;
    }
    return sErreur == null ? 1 : 0;
  }

  // Frees what a level holds, by its type code.
  internal static unsafe void LibereNiveau(CSLevel* pclNiveau)
  {
    switch (Module1.bwl(pclNiveau))
    {
      case 16: case 18: case 19: case 21: case 22: case 23: case 110:
        Module1.bwe((CTString*)pclNiveau);
        break;
      case 10: case 13:
        Module1.delete((void*)*(int*)pclNiveau);
        break;
      case 72:
        Module1.bys((CAddRefReleaseNoCheck*)(*(int*)pclNiveau + 4));
        break;
    }
  }
}

internal partial class Module1
{
  internal static unsafe CAccesVM* gpclAccesVM;

  // Connects a CAccesVM to the host VM: its slot +0 says whether it is connected.
  internal static unsafe partial int bxn(CAccesVM* p0, char* p1)
  {
    if (VMHote.gpclErreur == null)
    {
      VMHote.gpclErreur = (CXError*)@new(8u);
      VMHote.gpiVM = (IVMExterne*)@new(4u);
    }
    *(int*)p0 = 1;
    bxh(p0);
    return 1;
  }

  internal static unsafe partial void bxo(CAccesVM* p0)
  {
    *(int*)p0 = 0;
    VMHote.gnNbLiberations = VMHote.gnNbLiberations + 1;
  }

  // Ends the current call and starts a new one: levels freed, error cleared.
  internal static unsafe partial void bxh(CAccesVM* p0)
  {
    if (VMHote.gpclNiveaux == null)
      VMHote.gpclNiveaux = (CSLevel*)@new(VMHote.cnNbNiveaux * 32u);
    for (int nI = 0; nI < VMHote.cnNbNiveaux; nI++)
    {
      CSLevel* pclNiveau = (CSLevel*)((nint)VMHote.gpclNiveaux + nI * 32);
      VMHote.LibereNiveau(pclNiveau);
      for (int nOctet = 0; nOctet < 32; nOctet += 4)
        *(int*)((nint)pclNiveau + nOctet) = 0;
    }
    VMHote.gnNbParametres = 0;
    VMHote.gbErreur = false;
    bzj(VMHote.gpclErreur);
  }

  // The next parameter level of the current call.
  internal static unsafe partial CSLevel* bxc(CAccesVM* p0)
  {
    if (VMHote.gnNbParametres + 1 >= VMHote.cnNbNiveaux)
      throw new InvalidOperationException("Too many parameters.");
    VMHote.gnNbParametres = VMHote.gnNbParametres + 1;
    return bxd(p0, VMHote.gnNbParametres);
  }

  internal static unsafe partial CSLevel* bxd(CAccesVM* p0, int p1)
  {
    return (CSLevel*)((nint)VMHote.gpclNiveaux + p1 * 32);
  }

  internal static unsafe partial ushort bwl(CSLevel* p0)
  {
    return *(ushort*)((nint)p0 + 20);
  }

  internal static unsafe partial int cam(CAccesVM* p0, ulong p1)
  {
    return VMHote.nExecute((0, p1, 0));
  }

  internal static unsafe partial int cal(CAccesVM* p0, uint p1, uint p2)
  {
    return VMHote.nExecute((1, p1, p2));
  }

  internal static unsafe partial int bwx(CAccesVM* p0, uint p1, ulong p2, uint p3, int p4)
  {
    return VMHote.nExecute((2, p2, p3));
  }

  internal static unsafe partial int bwn(CAccesVM* p0)
  {
    return VMHote.gbErreur ? 1 : 0;
  }

  internal static unsafe partial char* bwm(CAccesVM* p0)
  {
    return bwa((CTString*)VMHote.gpclErreur);
  }

  internal static unsafe partial CXError* bwo(CAccesVM* p0)
  {
    return VMHote.gpclErreur;
  }

  internal static unsafe partial IVMExterne* bxf(CAccesVM* p0)
  {
    return VMHote.gpiVM;
  }

  internal static unsafe partial void bxi(CAccesVM* p0)
  {
    VMHote.gbTerminee = true;
  }
}
