// The statistics files name this namespace in a using; nothing of theirs lives in it.
namespace Renranix.Statistics.Loggers
{
}
