//Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.DatabaseServices): AutoCAD is not here
namespace Autodesk.AutoCAD.DatabaseServices
{
    //A value with its type code, as LISP hands it
    public struct TypedValue
    {
        public TypedValue(int typeCode, object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    //The arguments of a LISP call
    public class ResultBuffer
    {
        private readonly TypedValue[] values;

        public ResultBuffer(params TypedValue[] values)
        {
            this.values = values;
        }

        public TypedValue[] AsArray()
        {
            return values;
        }
    }
}
