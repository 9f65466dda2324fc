// Stand-in for the C++ runtime's operator new and operator delete (MSVCR100.dll) of the 32-bit
// host: every block comes from one region mapped below 2 GiB, so that a pointer kept in an
// int slot is still the same pointer when read back.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
  private const long cnRegionStart = 0x20000000L;
  private const uint cnRegionSize = 0x4000000u;
  private static long gnRegionNext;
  private static long gnRegionEnd;
  private static readonly Dictionary<uint, Stack<long>> gtabFreeBlocks = new Dictionary<uint, Stack<long>>();

  [DllImport("libc", EntryPoint = "mmap", SetLastError = true)]
  private static extern IntPtr mmap(IntPtr pAddr, UIntPtr nLength, int nProt, int nFlags, int nFd, IntPtr nOffset);

  // Each block is preceded by 8 bytes holding its rounded size; freed blocks are kept by size.
  internal static unsafe partial void* @new(uint p0)
  {
    uint nSize = (p0 + 7u) & ~7u;
    long nBlock;
    lock (gtabFreeBlocks)
    {
      if (gtabFreeBlocks.TryGetValue(nSize, out Stack<long> tabFree) && tabFree.Count > 0)
      {
        nBlock = tabFree.Pop();
      }
      else
      {
        // The first free place below 2 GiB (another app domain of the process may hold one):
        // PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE.
        for (long nStart = cnRegionStart; gnRegionNext == 0 && nStart + cnRegionSize <= 0x80000000L; nStart += cnRegionSize)
        {
          if (mmap(new IntPtr(nStart), new UIntPtr(cnRegionSize), 3, 0x22 | 0x100000, -1, IntPtr.Zero).ToInt64() == nStart)
          {
            gnRegionNext = nStart;
            gnRegionEnd = nStart + cnRegionSize;
          }
        }
        if (gnRegionNext == 0)
          throw new OutOfMemoryException("no memory region below 2 GiB");
        if (gnRegionNext + 8 + nSize > gnRegionEnd)
          throw new OutOfMemoryException();
        nBlock = gnRegionNext + 8;
        gnRegionNext = nBlock + nSize;
        *(uint*)(nBlock - 8) = nSize;
      }
    }
    for (uint nI = 0; nI < nSize; nI++)
      *(byte*)(nBlock + nI) = 0;
    return (void*)nBlock;
  }

  internal static unsafe partial void delete(void* p0)
  {
    if (p0 != null)
    {
      uint nSize = *(uint*)((long)p0 - 8);
      lock (gtabFreeBlocks)
      {
        if (!gtabFreeBlocks.TryGetValue(nSize, out Stack<long> tabFree))
          gtabFreeBlocks[nSize] = tabFree = new Stack<long>();
        tabFree.Push((long)p0);
      }
    }
  }
}
