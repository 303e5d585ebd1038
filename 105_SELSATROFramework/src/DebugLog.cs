/*
 * Keeps one shared Logger, built once by the static constructor and returned by GetLogger.
 */
namespace SELSATRO.Framework { 
  public static class DebugLog {
    private static Logger logger;

    static DebugLog() {
      logger = new Logger("Debug", "N/A");
    }

    public static void Log(string msg) {
    }

    public static Logger GetLogger() {
      return logger;
    }
  }
}
