namespace TORLATIX.AlnoLor.MyWpfExtensions
{
}
