// Stand-in for the maker's scanning platform (Alrinor.Scanning), which cannot be had here: the face of a scan.
namespace Alrinor.Scanning
{
    public enum Face
    {
        FaceI,
        FaceII,
        Positive = FaceI,
        Negative = FaceII
    }
}
