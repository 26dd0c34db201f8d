// Stand-in for the older Eyeshot's material (devDept.Graphics in devDept.EyeshotProfessional; the
// renderer is not rebuilt): a named material keeps its diffuse colour and texture picture as given.
using System.Drawing;

namespace devDept.Graphics
{
    public class Material
    {
        public Material(string name) : this(name, Color.White) { }

        public Material(string name, Color diffuse)
        {
            Name = name;
            Diffuse = diffuse;
        }

        public string Name { get; }
        public Color Diffuse { get; set; }
        public Bitmap Texture { get; set; }
    }
}
