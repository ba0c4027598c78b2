/*
 * Copies the X, Y and Z coordinates of a Vector into an IVector3D whose values are read-only from
 * outside.
 */
using Alrinor.Scanning;
using Alrinor.Scanning.ScannerAPI.Data;
using Alrinor.Scanning.Data;

namespace Positions
{
    class Vector3DAdapter : IVector3D
    {
        public Vector3DAdapter(Vector vector)
        {
            X = vector.X;
            Y = vector.Y;
            Z = vector.Z;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }
    }
}
