namespace TNetSdk
{
}
