// Stand-in for the UFI library's MarginF (stubs/UFI): four margins in floating point,
// given in the order of System.Drawing.Printing.Margins (left, right, top, bottom).
namespace UFI.Data
{
	public struct MarginF
	{
		public float Left;
		public float Right;
		public float Top;
		public float Bottom;

		public MarginF(float left,float right,float top,float bottom)
		{
			Left=left;
			Right=right;
			Top=top;
			Bottom=bottom;
		}
	}
}
