namespace TORLATIX.AlnoLor.My
{
}
