using Eclr.Pcos;

namespace ProConOS_eCLR
{
  // The address of each class in the M1 area, at its AT_M1 offset (the lowest where it has several).
  public unsafe partial class __SysMemProjectName
  {
    public static void* GetMemPtr() { return MemoryAreas.M1 + 200; }
  }

  public unsafe partial class __SysMemConfigurationName
  {
    public static void* GetMemPtr() { return MemoryAreas.M1 + 300; }
  }

  public unsafe partial class __SysMemResourceName
  {
    public static void* GetMemPtr() { return MemoryAreas.M1 + 400; }
  }

  public unsafe partial class __TInfo0
  {
    public static void* GetMemPtr() { return MemoryAreas.M1 + 5000; }
  }

  public unsafe partial class __TInfoDummy
  {
    public static void* GetMemPtr() { return MemoryAreas.M1 + 5128; }
  }
}
