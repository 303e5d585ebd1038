// The sections of an MMI result (.res) file are read with the MMI module's TestResult and
// nameValue (041_RALNOZAQRCTTechnologiesMMI), which ResToSUITEXml names ResFile.TestResult and
// ResFile.nameValue.
global using ResFile = RALNOZA.QRCT.Technologies.MMI.Common.ResToSUITEXml;
