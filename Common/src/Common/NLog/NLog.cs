// Common.NLog is the project's name for the NLog package.
global using NLog;

namespace Common.NLog
{
}
