/*
 * Filters messages by per-level static switches, then hands each passing one to a subclass's
 * protected hook. One process-wide instance, set once through CurrentLogger, backs the static
 * S-prefixed shortcuts.
 */
using System;


namespace Veltevik.Util.Logging
{
  public abstract class Logger : ILogger {
    
    /// <summary>
    /// Logger itself never reads LOGGING_ON; callers such as RecurringForm test it before logging.
    /// </summary>
    public static bool LOGGING_ON = false;
    public static bool LOG_DEV = false;
    public static bool LOG_DEBUG = true;
    public static bool LOG_INFO = true;
    public static bool LOG_WARN = true;
    public static bool LOG_ERROR = true;

    public void Dev(string msg) { if (LOG_DEV) LogDev(msg); }
    public void Debug(string msg) { if (LOG_DEBUG) LogDebug(msg); }
    public void Info(string msg)  { if(LOG_INFO) LogInformation(msg); }
    public void Warning(string msg) { if (LOG_WARN) LogWarning(msg);}
    public void Error(string msg) { if (LOG_ERROR) LogError(msg);}
    protected abstract void LogDev(string msg);
    protected abstract void LogDebug(string msg);
    protected abstract void LogInformation(string msg);
    protected abstract void LogWarning(string msg);
    protected abstract void LogError(string msg);

    // def statics
    protected static Logger _logger = null;
    /// <summary>
    /// These shortcuts dereference _logger directly, so a subclass must set CurrentLogger before
    /// any of them is called.
    /// </summary>
    public static void SDev(string msg) { _logger.Dev(msg); }
    public static void SDebug(string msg) { _logger.Debug(msg); }
    public static void SInfo(string msg) { _logger.Info(msg); }
    public static void SWarning(string msg) { _logger.Warning(msg); }
    public static void SError(string msg) { _logger.Error(msg); }

    // methods
    protected static Logger CurrentLogger {
      set {
        // Any second assignment throws, even if the value is the same instance.
        if (_logger != null) {
          throw new System.ArgumentException("The current logger has already been set.");
        }
        _logger = value;
      }
    }
    /// <summary>
    /// Returns null until a subclass has set CurrentLogger.
    /// </summary>
    public static Logger GetLogger() {
      return _logger;
    }
  }
}
