namespace Renranix.Statistics.Loggers
{
}
