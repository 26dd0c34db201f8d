// Stand-in for devDept Eyeshot's WPF control assembly (the renderer is not rebuilt): the viewport
// control XAML places lives in the stand-in's devDept.Eyeshot assembly.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(devDept.Eyeshot.Model))]
