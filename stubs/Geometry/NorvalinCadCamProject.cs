// Stand-in for the maker's CAD/CAM project domain (Norvalin.Isa.Domain.CadCam): the project and its
// serializer, which the module only creates and keeps in GC handles.
namespace Norvalin.Isa.Domain.CadCam
{
    public class CCProject
    {
    }

    public class CCProjectSerializer
    {
    }
}
