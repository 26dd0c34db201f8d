namespace TORLATIX.AlnoLor.MyWindowsFormsExtensions
{
}
