namespace ProConOS_eCLR
{
  /// <summary>
  /// The resource: the AXL DALI module's global input and output areas, the instance of Main that
  /// the runtime creates, and the starts and the task cycle that the runtime calls.
  /// </summary>
  public static class STD_RES
  {
    /// <summary>Period of the cyclic task in milliseconds.</summary>
    public const uint TaskPeriod = 10;

    public static DALI_ARR_B_0_7 arrInputPD;
    public static DALI_ARR_B_0_7 arrOutputPD;
    public static Main Main;

    public static void ColdStart()
    {
      __DataAreas.ctor();
      Main.rctor();
      Main.__Init();
    }

    /// <summary>Retained data is kept, and nothing else is reset.</summary>
    public static void WarmStart()
    {
      Main.__RInit();
    }

    public static void Cycle()
    {
      Main.__Process(new __CSS());
    }
  }
}
