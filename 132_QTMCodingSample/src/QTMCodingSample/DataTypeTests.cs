/*
 * Exposes values of many .NET types to a QTM kernel through properties marked with QTMParameter,
 * and defines test methods marked with QTMTest. Each property's TestList names the test method it
 * is grouped with, and ParameterIOType marks it as Input or Output. TestSupportedDataTypes copies
 * each paired input property into its matching output. Other tests count DataTable rows, assign a
 * struct, or return an integer argument unchanged. Each test reads the properties as they stand
 * when it runs, so inputs need their values set before the call.
 */
using System;
using RALNOZA.QTMDotNetKernelInterface;
using System.Data;

namespace QTMCodingSample
{
 /// <summary>
 /// Every parameter is a private backing field plus a public property, with the QTMParameter
 /// attribute placed on the property.
 /// </summary>
 class DataTypeTests

 {

  int intType;
  /// <summary>
  /// Limits and the default are passed to the attribute as strings, here "5" and "10", even though
  /// the property is an int.
  /// </summary>
  [QTMParameter(ParameterIOType.Output, LowerLimit = "5", UpperLimit = "10", TestList = "TestSupportedDataTypes", Description = " ", UnitOfMeasure = " ", NumberOfElements = 1)]
  public int IntDataTypeOutput { get { return intType; } set { intType = value; } }
  
  int intInput;
  [QTMParameter(ParameterIOType.Input, TestList = "TestSupportedDataTypes", Description = " ", UnitOfMeasure = " ", NumberOfElements = 1)]
  public int IntDataTypeInput { get { return intInput; } set { intInput = value; } }
  
  short int16Input;
  [QTMParameter(ParameterIOType.Input, TestList = "TestSupportedDataTypes", Description = " ", UnitOfMeasure = " ", NumberOfElements = 1)]
  public short Int16TypeInput { get { return int16Input; } set { int16Input = value; } }

  long int64Input;
  [QTMParameter(ParameterIOType.Input, TestList = "TestSupportedDataTypes", Description = " ", UnitOfMeasure = " ", NumberOfElements = 1)]
  public long Int64Input { get { return int64Input; } set { int64Input = value; } }

  ushort uInt16Input;
  [QTMParameter(ParameterIOType.Input, TestList = "TestSupportedDataTypes", Description = " ", UnitOfMeasure = " ", NumberOfElements = 1)]
  public UInt16 UInt16Input { get { return uInt16Input; } set { uInt16Input = value; } }

  uint uInt32Input;
  [QTMParameter(ParameterIOType.Input, TestList = "TestSupportedDataTypes", Description = " ", UnitOfMeasure = " ", NumberOfElements = 1)]
  public uint UInt32Input { get { return uInt32Input; } set { uInt32Input = value; } }

  ulong uInt64Input;
  [QTMParameter(ParameterIOType.Input, TestList = "TestSupportedDataTypes", Description = " ", UnitOfMeasure = " ", NumberOfElements = 1)]
  public ulong UInt64Input { get { return uInt64Input; } set { uInt64Input = value; } }

  double doubleTypeInput;
  /// <summary>
  /// DefaultValue is given as the string "5" for a double property.
  /// </summary>
  [QTMParameter(ParameterIOType.Input, DefaultValue = "5", TestList = "TestSupportedDataTypes", Description = " ", UnitOfMeasure = " ", NumberOfElements = 1)]
  public double DoubleTypeInput { get { return doubleTypeInput; } set { doubleTypeInput = value; } }

  double doubleTypeOutput;
  [QTMParameter(ParameterIOType.Output, LowerLimit = "5", UpperLimit = "10", TestList = "TestSupportedDataTypes", Description = " ", UnitOfMeasure = " ", NumberOfElements = 1)]
  public double DoubleTypeOutput { get { return doubleTypeOutput; } set { doubleTypeOutput = value; } }


  bool boolTrFal;
  /// <summary>
  /// Unlike most parameters here, this one sets DisplayHint and gives its default as the text
  /// "True".
  /// </summary>
  [QTMParameter(ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL, DefaultValue = "True", TestList = "TestSupportedDataTypes")]
    
  public bool BoolTrFalInput { get { return boolTrFal; } set { boolTrFal = value; } }

  bool boolTypeOutput;
  [QTMParameter(ParameterIOType.Output, LowerLimit = "5", UpperLimit = "10", TestList = "TestSupportedDataTypes" , Description = " ", UnitOfMeasure = " ", NumberOfElements = 1)]
  public bool BoolTypeOutput { get { return boolTypeOutput; } set { boolTypeOutput = value; } }
  
  string hexDataTypeInput;
  /// <summary>
  /// The hex value is held as a string, so the default "0x25" is never parsed in this class and is
  /// copied as text to HexDataTypeOutput.
  /// </summary>
  [QTMParameter(ParameterIOType.Input, DefaultValue = "0x25", TestList = "TestSupportedDataTypes")]
  public string HexDataTypeInput { get { return hexDataTypeInput; } set { hexDataTypeInput = value; } }

  string hexDataTypeOutput;
  [QTMParameter(ParameterIOType.Output, TestList = "TestSupportedDataTypes")]
  public string HexDataTypeOutput { get { return hexDataTypeOutput; } set { hexDataTypeOutput = value; } }

  float singleDataTypeInput;
  [QTMParameter(ParameterIOType.Input,DefaultValue = "5",TestList = "TestSupportedDataTypes")]
  public float SingleDataTypeInput { get { return singleDataTypeInput; } set { singleDataTypeInput = value; } }

  float singleDataTypeOutput;
  [QTMParameter(ParameterIOType.Output,TestList = "TestSupportedDataTypes")]
  public float SingleDataTypeOutput { get { return singleDataTypeOutput; } set { singleDataTypeOutput = value; } }

  decimal decimalDataTypeInput;
  [QTMParameter(ParameterIOType.Input,DefaultValue = "5.6",TestList = "TestSupportedDataTypes")]
  public decimal DecimalDataTypeInput { get { return decimalDataTypeInput; } set { decimalDataTypeInput = value; } }

  decimal decimalDataTypeOutput;
  [QTMParameter(ParameterIOType.Output,TestList = "TestSupportedDataTypes")]
  public decimal DecimalDataTypeOutput { get { return decimalDataTypeOutput; } set { decimalDataTypeOutput = value; } }

  byte byteDataTypeInput;
  [QTMParameter(ParameterIOType.Input,DefaultValue = "5",TestList = "TestSupportedDataTypes")]
  public byte ByteDataTypeInput { get { return byteDataTypeInput; } set { byteDataTypeInput = value; } }

  byte byteDataTypeOutput;
  [QTMParameter(ParameterIOType.Output,TestList = "TestSupportedDataTypes")]
  public byte ByteDataTypeOutput { get { return byteDataTypeOutput; } set { byteDataTypeOutput = value; } }

  char charDataTypeInput;
  /// <summary>
  /// The char default is written as the one-character string "i".
  /// </summary>
  [QTMParameter(ParameterIOType.Input, DefaultValue = "i", TestList = "TestSupportedDataTypes")]
  public char CharDataTypeInput { get { return charDataTypeInput; } set { charDataTypeInput = value; } }

  char charDataTypeOutput;
  [QTMParameter(ParameterIOType.Output, TestList = "TestSupportedDataTypes")]
  public char CharDataTypeOutput { get { return charDataTypeOutput; } set { charDataTypeOutput = value; } }

  DataTable dataTableDataTypeInput;
  /// <summary>
  /// This field stays null until something assigns it. TestDataTableDataTypesInput reads its Rows
  /// directly, so a null table throws, the exception is caught, and the test returns false.
  /// </summary>
  [QTMParameter(ParameterIOType.Input,TestList = "TestDataTableDataTypesInput")]
  public DataTable DataTableDataTypeInput { get { return dataTableDataTypeInput; } set { dataTableDataTypeInput = value; } }

  int rows;
  /// <summary>
  /// TestDataTableDataTypesInput writes a row count into this backing field directly, without going
  /// through the property.
  /// </summary>
  [QTMParameter(ParameterIOType.Input,TestList = "TestDataTableDataTypes")]
  public int Rows { get { return rows; } set { rows = value; } }
 
  string stringDataTypeInput;
  [QTMParameter(ParameterIOType.Input, DefaultValue = "IN", TestList = "TestSupportedDataTypes")]
  public string StringDataTypeInput { get { return stringDataTypeInput; } set { stringDataTypeInput = value; } }

  string stringDataTypeOutput;
  [QTMParameter(ParameterIOType.Output, TestList = "TestSupportedDataTypes")]
  public string StringDataTypeOutput { get { return stringDataTypeOutput; } set { stringDataTypeOutput = value; } }
 
  sbyte sByteDataTypeInput;
  [QTMParameter(ParameterIOType.Input,DefaultValue = "1",TestList = "TestSupportedDataTypes")]
  public sbyte SByteDataTypeInput { get { return sByteDataTypeInput; } set { sByteDataTypeInput = value; } }

  sbyte sByteDataTypeOutput;
  [QTMParameter(ParameterIOType.Output,TestList = "TestSupportedDataTypes")]
  public sbyte SByteDataTypeOutput { get { return sByteDataTypeOutput; } set { sByteDataTypeOutput = value; } }
 
  
  /// <summary>
  /// The struct type is declared at the end of this class. This parameter is grouped with
  /// TestNonSupportedDataTypes.
  /// </summary>
  structParam structType;
  [QTMParameter(ParameterIOType.Input, LowerLimit = "5", UpperLimit = "10", TestList = "TestNonSupportedDataTypes", Description = " ", UnitOfMeasure = " ", NumberOfElements = 1)]
  public structParam StructType { get { return structType; } set { structType = value; } }

  [QTMTest("TEST supported Datatype")]
  public bool TestSupportedDataTypes()
  {
   try
   {
    // Logs a title and message text through DebugMessage before any values are copied.
    DebugMessage.Write("Test Supported QTM's datatype", "verify if all the datatype show up correctly by checking tool tips and also put in values using getGlobalVariable to verify ");
    
    // Each output receives the current value of its paired input. For example, a
    // DecimalDataTypeInput of 5.6 leaves DecimalDataTypeOutput at 5.6. The int, double, bool, hex,
    // single, decimal, byte, char, string and sbyte pairs are copied here.
    IntDataTypeOutput = IntDataTypeInput;
    DoubleTypeOutput = DoubleTypeInput;
    BoolTypeOutput = BoolTrFalInput;
    HexDataTypeOutput = HexDataTypeInput;
    SingleDataTypeOutput = SingleDataTypeInput;
    DecimalDataTypeOutput = DecimalDataTypeInput;
    ByteDataTypeOutput = ByteDataTypeInput;
    CharDataTypeOutput = CharDataTypeInput;
    StringDataTypeOutput = StringDataTypeInput;
    SByteDataTypeOutput = SByteDataTypeInput;
    
    // Reached only if every copy above completes without throwing.
    return true;
   }
   catch (Exception e)
   {
    // The exception message is logged under the title "Error" before the test reports failure.
    DebugMessage.Write("Error", e.Message);
    return false;
   }
  }
  
  [QTMTest("TEST nonsupported Datatype")]
  public bool TestNonSupportedDataTypes()
  {
   try
   {
    // The struct is filled in as a local first. Because it is a value type, assigning it to
    // StructType stores a copy, so later changes to usrStruct would not reach the property.
    structParam usrStruct = new structParam();
    usrStruct.lastName = "lastname";
    usrStruct.firstName = "Joe";
    StructType = usrStruct;
    return true;
   }
   catch
   {
    // This catch logs nothing, unlike the other tests, and only reports failure.
    return false;
   }
  }
    
  
  [QTMTest("TEST datatable as input parameter")]
  public bool TestDataTableDataTypesInput()
  {
   try
   {
    // With a three-row table assigned, rows becomes 3 and the test returns true.
    rows=dataTableDataTypeInput.Rows.Count;
    return true;
   }
   catch (Exception e)
   {
    DebugMessage.Write("Error", e.Message);
    return false;
   }
  }
  
  
  [QTMTest("TEST datatable as input argument ")]
  public bool TestDataTableDataTypesArg(DataTable aDataTable, out int NoOfRows)
  {
   // The out parameter is assigned before the try, so it is set on every path. If reading the
   // count throws, for example when aDataTable is null, the caller gets -9999.
   NoOfRows = -9999;
   try
  {
   // On success this overwrites -9999 with the real row count, so a five-row table gives 5.
   NoOfRows = aDataTable.Rows.Count;
   return true;
  }
  catch (Exception e)
  {
   DebugMessage.Write("Error", e.Message);
   return false;
  }
    
  }


  /// <summary>
  /// ArgumentName "ReturnValue" points this attribute at the method's return value and gives it
  /// limits 5 and 6.
  /// </summary>
  [QTMParameter(ArgumentName="ReturnValue",LowerLimit = "5", UpperLimit = "6", Description = "Test Returnvalue")]
  [QTMTest("  TestWithReturnValueAsOutput ")]
  public int TestWithReturnValueAsOutput(int aInt)
  {
   // The argument is returned unchanged, so an input of 5 yields 5 and an input of 7 yields 7.
   return aInt;
  }

  /// <summary>
  /// A plain value type with two public string fields, used only as the type of the StructType
  /// parameter.
  /// </summary>
  public struct structParam
  {
   public string lastName;
   public string firstName;
  }
 }
}
