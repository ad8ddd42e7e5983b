namespace NorberoProtocol
{
}
