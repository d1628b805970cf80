//Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.Geometry): AutoCAD is not here
namespace Autodesk.AutoCAD.Geometry
{
    public struct Point2d
    {
        public Point2d(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }
    }
}
