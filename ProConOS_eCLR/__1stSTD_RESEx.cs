/*
 * Declares the fixed-size value types and memory bindings used by a PLC resource: array structs
 * for DALI, task and I/O data, composite structs built from them, the resource's name strings, and
 * wrapper classes placed in system memory. Each array struct names only its first element, Anchor,
 * and reserves the whole block through its explicit Size, with LB and UB giving the inclusive
 * index range. Composite structs forward their ctor and rctor calls to their nested array structs.
 * The AT_M1 attributes attach wrapper classes to an offset and a length in the M1 memory.
 * __DataAreas.ctor then collects pointers to those areas and to other segments into static fields,
 * which stay null until it runs.
 */
using System;
using System.Runtime.CompilerServices;
using Eclr;
using Eclr.Pcos;
using PhoenixContact;
using Symix.Symedit.Targetsystem.FrodeClr;
using System.Iec61131Lib;
using System.Runtime.InteropServices;

namespace ProConOS_eCLR
{
  // Strukturdefinition "DALI_ARR_USI_0_15"
  [StructLayout(LayoutKind.Explicit, Size = 16)]
  public unsafe struct DALI_ARR_USI_0_15
  {
    /// <summary>
    /// Only element 0 has a name. The remaining elements fill the rest of the 16 bytes set by Size,
    /// so element i sits i bytes past Anchor's address.
    /// </summary>
    [FieldOffset(0)] public byte Anchor;

    /// <summary>
    /// The bounds are inclusive: indices 0 to 15 give 16 one-byte elements, which matches Size =
    /// 16.
    /// </summary>
    public const int LB = 0;
    public const int UB = 15;

    public void ctor()
    {
    }

    public void rctor()
    {
    }
  }

  // Strukturdefinition "DALI_ARR_B_0_7"
  [StructLayout(LayoutKind.Explicit, Size = 8)]
  public unsafe struct DALI_ARR_B_0_7
  {
    [FieldOffset(0)] public byte Anchor;

    public const int LB = 0;
    public const int UB = 7;

    public void ctor()
    {
    }

    public void rctor()
    {
    }
  }

  // Strukturdefinition "DALI_ARR_DI_0_63"
  [StructLayout(LayoutKind.Explicit, Size = 256)]
  public unsafe struct DALI_ARR_DI_0_63
  {
    /// <summary>
    /// The elements are 4-byte ints, so 64 elements (indices 0 to 63) need Size = 256, and element
    /// i lies at byte offset 4*i.
    /// </summary>
    [FieldOffset(0)] public int Anchor;

    public const int LB = 0;
    public const int UB = 63;

    public void ctor()
    {
    }

    public void rctor()
    {
    }
  }

  // Strukturdefinition "DALI_ARR_B_0_63"
  [StructLayout(LayoutKind.Explicit, Size = 64)]
  public unsafe struct DALI_ARR_B_0_63
  {
    [FieldOffset(0)] public byte Anchor;

    public const int LB = 0;
    public const int UB = 63;

    public void ctor()
    {
    }

    public void rctor()
    {
    }
  }

  // Strukturdefinition "DALI_ARR_USI_0_63"
  [StructLayout(LayoutKind.Explicit, Size = 64)]
  public unsafe struct DALI_ARR_USI_0_63
  {
    [FieldOffset(0)] public byte Anchor;

    public const int LB = 0;
    public const int UB = 63;

    public void ctor()
    {
    }

    public void rctor()
    {
    }
  }

  // Strukturdefinition "DALI_ARR_X_0_16"
  [StructLayout(LayoutKind.Explicit, Size = 17)]
  public unsafe struct DALI_ARR_X_0_16
  {
    /// <summary>
    /// There are 17 bool elements (indices 0 to 16) in 17 bytes, so each element takes one byte in
    /// this layout.
    /// </summary>
    [FieldOffset(0)] public bool Anchor;

    public const int LB = 0;
    public const int UB = 16;

    public void ctor()
    {
    }

    public void rctor()
    {
    }
  }

  // Strukturdefinition "DALI_ARR_B_0_16"
  [StructLayout(LayoutKind.Explicit, Size = 17)]
  public unsafe struct DALI_ARR_B_0_16
  {
    [FieldOffset(0)] public byte Anchor;

    public const int LB = 0;
    public const int UB = 16;

    public void ctor()
    {
    }

    public void rctor()
    {
    }
  }

  // Strukturdefinition "DALI_UDT_DaliMailbox"
  unsafe public struct DALI_UDT_DaliMailbox
  {
    public ushort wCommand;
    public bool xReady;
    public bool xBusy;
    public bool xRequest;
    public bool xNewData;
    public bool xSendTwice;
    public ushort wAnswer;
    public ushort wError;

    /// <summary>
    /// ctor and rctor are empty because no field here is an array struct. DALI_UDT_DaliSet and
    /// Task_Info_eCLR embed one and forward to it.
    /// </summary>
    public void ctor()
    {
    }

    public void rctor()
    {
    }
  }

  // Strukturdefinition "DALI_UDT_DaliSet"
  unsafe public struct DALI_UDT_DaliSet
  {
    public DALI_ARR_USI_0_15 arrSceneLevel;
    public int diOperatingMinutes;
    public ushort wScenes;
    public short iCommand;
    public byte usiActLevel;
    public byte usiSetLevel;
    public byte usiMaxLevel;
    public byte usiMinLevel;
    public byte usiSysFailLevel;
    public byte usiPwrOnLevel;
    public byte usiAddress;
    public byte usiDeviceType;
    public byte usiErrorCnt;
    public byte bFadeTime_Rate;
    public byte bState;
    public byte bVersion;
    public byte bDTR;
    public bool xEnable;
    public bool xConnect;
    public bool xAnyChange;
    public bool xNewData;
    public bool xReadAll;
    public ushort wGroups;
    public ushort wError;
    public int diOperatingLimit;

    public void ctor()
    {
      // Constructs the embedded scene-level array together with the outer struct. Any array field
      // added later needs the same forwarding call here.
      this.arrSceneLevel.ctor();
    }

    public void rctor()
    {
      // Mirrors ctor, passing rctor on to the same nested array.
      this.arrSceneLevel.rctor();

    }
  }

  // Strukturdefinition "DALI_UDT_SERVER_DIAG"
  unsafe public struct DALI_UDT_SERVER_DIAG
  {
    public ushort wDiagCode;
    public uint udiPingCnt;

    public void ctor()
    {
    }

    public void rctor()
    {

    }
  }

  // Strukturdefinition "Task_Name_eCLR"
  [StructLayout(LayoutKind.Explicit, Size = 36)]
  public unsafe struct Task_Name_eCLR
  {
    /// <summary>
    /// The name buffer holds 36 bytes, indices 0 to 35.
    /// </summary>
    [FieldOffset(0)] public byte Anchor;

    public const int LB = 0;
    public const int UB = 35;

    public void ctor()
    {
    }

    public void rctor()
    {
    }
  }

  // Strukturdefinition "Task_Info_eCLR"
  unsafe public struct Task_Info_eCLR
  {
    public short TaskStack;
    public short TaskPrio;
    /// <summary>
    /// Period, watchdog, durations and delays each appear twice: as int fields with the _us suffix
    /// and as short fields without it.
    /// </summary>
    public int TaskPeriod_us;
    public int TaskWatchdog_us;
    public short TaskPeriod;
    public short TaskWatchdog;
    public int MinDuration_us;
    public int MaxDuration_us;
    public int CurDuration_us;
    public int MinDelay_us;
    public int MaxDelay_us;
    public int CurDelay_us;
    public short MinDuration;
    public short MaxDuration;
    public short CurDuration;
    public short MinDelay;
    public short MaxDelay;
    public short CurDelay;
    /// <summary>
    /// The nine int fields unused_1 to unused_9 take up 36 bytes between the delay fields and the
    /// name-size fields. Removing or resizing them would shift TNameMaxSize, TNameSize and
    /// TaskName.
    /// </summary>
    public int unused_1;
    public int unused_2;
    public int unused_3;
    public int unused_4;
    public int unused_5;
    public int unused_6;
    public int unused_7;
    public int unused_8;
    public int unused_9;
    public short TNameMaxSize;
    public short TNameSize;
    public Task_Name_eCLR TaskName;

    public void ctor()
    {
      this.TaskName.ctor();
    }

    public void rctor()
    {
      this.TaskName.rctor();
    }
  }

  // Strukturdefinition "PND_IO_256"
  [StructLayout(LayoutKind.Explicit, Size = 256)]
  public unsafe struct PND_IO_256
  {
    /// <summary>
    /// 256 one-byte elements, indices 0 to 255.
    /// </summary>
    [FieldOffset(0)] public byte Anchor;

    public const int LB = 0;
    public const int UB = 255;

    public void ctor()
    {
    }

    public void rctor()
    {
    }
  }

  // Codesektion
  public class __CSS
  {

  }

  // Stringkonstanten für Task- und Resourcebeschreibungen
  public unsafe struct ApplicationName : Eclr.IDcgNonGeneric
  {
    public static IecString80 ProjectName;
    public static IecString80 ConfigurationName;
    public static IecString80 ResourceName;

    /// <summary>
    /// Runs before any static field is used, so each string reports its 80-character capacity from
    /// the start.
    /// </summary>
    static ApplicationName()
    {
      ProjectName.s.maximumLength = 80;
      ConfigurationName.s.maximumLength = 80;
      ResourceName.s.maximumLength = 80;
    }
  }

  // Name der 'ProjectDatabase' aus den Absoluten Argumenten
  [AT_M1(200, 100)]
  public partial class __SysMemProjectName				// SetValue Wrapper-Klasse für Anlagen-Speicher
  {
  }

  // Name der 'ConfigurationDatabase' aus den Absoluten Argumenten
  [AT_M1(300, 100)]
  public partial class __SysMemConfigurationName				// SetValue Wrapper-Klasse für Anlagen-Speicher
  {
  }

  // Name der 'ResourceDatabase' aus den Absoluten Argumenten
  [AT_M1(400, 100)]
  public partial class __SysMemResourceName				// SetValue Wrapper-Klasse für Anlagen-Speicher
  {
  }

  // TInfo aller Tasks
  [AT_M1(5000, 128)]
  unsafe public partial class __TInfo0				// SetValue Wrapper-Klasse für Anlagen-Speicher
  {
    /// <summary>
    /// The class is bound to offset 5000 with length 128, which is 0x1388 and 0x80 and matches
    /// __DataAreas.M1_00001388_00000080.
    /// </summary>
    public static Eclr.Pcos.TInfo TI;
  }

  // Dummy-Eintraege in der TInfo Liste
  [AT_M1(7944, 128)]
  [AT_M1(5256, 128)]
  [AT_M1(5384, 128)]
  [AT_M1(5512, 128)]
  [AT_M1(5640, 128)]
  [AT_M1(5768, 128)]
  [AT_M1(5896, 128)]
  [AT_M1(6024, 128)]
  [AT_M1(6152, 128)]
  [AT_M1(6280, 128)]
  [AT_M1(6408, 128)]
  [AT_M1(6536, 128)]
  [AT_M1(6664, 128)]
  [AT_M1(6792, 128)]
  [AT_M1(6920, 128)]
  [AT_M1(7048, 128)]
  [AT_M1(7176, 128)]
  [AT_M1(7304, 128)]
  [AT_M1(7432, 128)]
  [AT_M1(7560, 128)]
  [AT_M1(7688, 128)]
  [AT_M1(7816, 128)]
  [AT_M1(5128, 128)]
  [AT_M1(8072, 128)]
  [AT_M1(8200, 128)]
  [AT_M1(8328, 128)]
  [AT_M1(8456, 128)]
  [AT_M1(8584, 128)]
  [AT_M1(8712, 128)]
  [AT_M1(8840, 128)]
  [AT_M1(8968, 128)]
  unsafe public partial class __TInfoDummy				// SetValue Wrapper-Klasse für Anlagen-Speicher
  {
    /// <summary>
    /// The 31 attributes on this class cover offsets 5128 through 8968 in 128-byte steps. Together
    /// with __TInfo0 at 5000, they fill 32 consecutive 128-byte slots ending at byte 9096. The
    /// lowest dummy offset, 5128 = 0x1408, is the one __DataAreas records.
    /// </summary>
    public static Eclr.Pcos.TInfo TI;
  }

  // Klasse mit herstellerdefinierten globalen Daten
  public unsafe class __DataAreas
  {
    // Pm-Segment   m1.00000000
    public static void* M1_00000000_00000010 = null;
    // Pm-Segment   m1.00000064
    public static void* M1_00000064_00000014 = null;
    // Projektname
    public static void* M1_000000c8_00000064 = null;
    // Konfigurationsname
    public static void* M1_0000012c_00000064 = null;
    // Resourcename
    public static void* M1_00000190_00000064 = null;
    // Pm-Segment   m1.000007d0
    public static void* M1_000007d0_00000040 = null;
    // Pm-Segment   m1.00000bb8
    public static void* M1_00000bb8_00000080 = null;
    // Pm-Segment   m1.00000c80
    public static void* M1_00000c80_00000080 = null;
    // TInfo aller Tasks
    public static void* M1_00001388_00000080 = null;
    // TInfo Dummyeintraege
    public static void* M1_00001408_00000080 = null;
    // Redundancy Management System Memory
    public static void* M1_00009c40_00000006 = null;
    // PhoenixContact-speziischer Anlagenspeicber
    public static void* M1_0000ea60_00000200 = null;
    // SMC spezifischer Anlagenspeicher des Iecpdp.clr starters
    public static void* M2_00000000_00000004 = null;
    // PhoenixContact-speziischer Anlagenspeicber
    public static void* M3_0000ee48_00000200 = null;

    /// <summary>
    /// Must run before any pointer field of this class is dereferenced, because every field starts
    /// as null. Each field name gives the segment, a hex offset and a hex length. For example,
    /// M1_000000c8_00000064 means offset 200 with 100 bytes, matching AT_M1(200, 100) on
    /// __SysMemProjectName.
    /// </summary>
    public static unsafe void ctor()
    {
      M1_00000000_00000010 = Eclr.Pcos.M1_1.GetMemPtr();
      M1_00000064_00000014 = Eclr.Pcos.M1_5.GetMemPtr();
      // The three name areas sit 100 bytes apart, at 200, 300 and 400, each 100 bytes long.
      M1_000000c8_00000064 = __SysMemProjectName.GetMemPtr();
      M1_0000012c_00000064 = __SysMemConfigurationName.GetMemPtr();
      M1_00000190_00000064 = __SysMemResourceName.GetMemPtr();
      M1_000007d0_00000040 = Eclr.Pcos.M1_2.GetMemPtr();
      M1_00000bb8_00000080 = Eclr.Pcos.M1_3.GetMemPtr();
      M1_00000c80_00000080 = Eclr.Pcos.M1_4.GetMemPtr();
      M1_00001388_00000080 = __TInfo0.GetMemPtr();
      M1_00001408_00000080 = __TInfoDummy.GetMemPtr();
      // 6 bytes at offset 0x9c40, which is 40000 in M1.
      M1_00009c40_00000006 = Eclr.Pcos.RedundancySysMem.GetMemPtr();
      // 512 bytes (0x200) at offset 0xea60, which is 60000 in M1.
      M1_0000ea60_00000200 = PhoenixContact.SystemMemory.GetMemPtr();
      // The only M2 area: 4 bytes at offset 0.
      M2_00000000_00000004 = Eclr.Pcos.M2_1.GetMemPtr();
      // 512 bytes in M3 at offset 0xee48, which is 61000.
      M3_0000ee48_00000200 = PhoenixContact.SharedMemory.GetMemPtr();
    }
  }
}
