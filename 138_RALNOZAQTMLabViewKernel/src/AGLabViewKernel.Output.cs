using System;

namespace RALNOZA.QTMLabViewKernel
{
	public partial class LabViewKernel
	{
		/// <summary>
		/// Fills output column pos (layout of GetResultsParamInfo/GetAllParamInfo) from input row pos
		/// (name, value, LL, UL, NumElts, IOType, UOM, desc) and the value the VI returned for it.
		/// </summary>
		private void PopulateOutputObject(object[,] refParams, ref object[,] ObjOutput, int pos, object value)
		{
			ObjOutput[0,pos] = refParams[pos,0];
			ObjOutput[1,pos] = value.GetType().Name;
			ObjOutput[2,pos] = refParams[pos,4];
			ObjOutput[3,pos] = value;
			ObjOutput[4,pos] = refParams[pos,5];
			ObjOutput[5,pos] = refParams[pos,3];
			ObjOutput[6,pos] = refParams[pos,2];
			ObjOutput[7,pos] = refParams[pos,6];
			ObjOutput[8,pos] = refParams[pos,7];
			ObjOutput[9,pos] = "";
			ObjOutput[10,pos] = 0;
			ObjOutput[11,pos] = false;
		}
	}
}
