namespace MCompressTesture
{
}
