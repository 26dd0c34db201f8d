// Stand-in for devDept Eyeshot's Design control (the 3D CAD control; not rebuilt) as the laser scan report's 3D view
// (036 frm3D, clsVPP) uses it: the Model stand-in under the name of newer Eyeshot versions. It draws nothing.
namespace devDept.Eyeshot
{
    public class Design : devDept.Eyeshot.Model
    {
    }
}
