using System;
using System.ComponentModel;
using System.Reflection;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Converter
{
  /// <summary>
  /// Converter-related functions and methods.
  /// </summary>
  public static class ValvaRiaConverter
  {
    #region Private constant

    /// <summary>
    /// Class name, used for internationalization
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Converter.ValvaRiaConverter";

    #endregion

    #region Internal fields

    /// <summary>
    /// Crypto coder instance
    /// </summary>
    internal static CryptoCoder CryptoLib = new CryptoCoder();

    /// <summary>
    /// ValvaRia Database Lib
    /// </summary>
    internal static TORLATIX.ValvaRia.Database.ValvaRiaDatabaseLib ValvaRiaDatabaseLib = new ValvaRiaDatabaseLib();

    /// <summary>
    /// ValvaRia Converter Instance Lib
    /// </summary>
    internal static ValvaRiaConverterLib ConverterLib = new ValvaRiaConverterLib();

    #endregion

    #region Help Functions

    /// <summary>
    /// TORLATIX Exception-Generator
    /// </summary>
    /// <param name="number">Exception-Number</param>
    /// <param name="inner">Internal exception-object (if used)</param>
    /// <param name="textParams">Textparameters for Textformat</param>
    /// <remarks>All exaception numbers are in <see cref="ExceptionHandling"/></remarks>
    /// <returns>TORLATIX General Exception</returns>
    internal static TORLATIXGeneralException GenerateError(
      string className,
      string functionName,
      int number,
      Exception inner = null, params object[] textParams)
    {
      // Default values of <see cref="TORLATIXGeneralException"/>
      string assembly = AssemblyInfo[0];
      // Any number other than 1 keeps the "#UNSPECIFIED" message and no severity (None).
      string message = "#UNSPECIFIED";
      ExceptionSeverity severity = ExceptionSeverity.None;
      // Assign type of exception (excluding internal 0)
      if (number == 1) // 1: Exception
      {
        message = Translation.Msg(CLASS_NAME, "ErrGeneralException", "General exception in assembly:method!");
        severity = ExceptionSeverity.Fatal;
      }
      // Return constructed exception-object
      TORLATIXGeneralException ex = ExceptionHandling.CreateException(assembly + "." + className, functionName, number, message, inner);
      ex.TextParams = textParams;
      ex.Severity = (int)severity;
      return ex;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Assembly info
    /// </summary>
    [ReadOnly(true)]
    public static string[] AssemblyInfo => new string[] { Assembly.GetExecutingAssembly().GetName().Name, Assembly.GetExecutingAssembly().Location, Assembly.GetExecutingAssembly().GetName().Version.ToString() };

    #endregion

    #region Public Methods

    /// <summary>
    /// Returns the own type
    /// </summary>
    public static Type GetType() => typeof(ValvaRiaConverter);

    #endregion
  }
}
