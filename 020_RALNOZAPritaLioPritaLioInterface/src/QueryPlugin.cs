/*
 * A query plugin type that adds nothing of its own to BasePlugin.
 */
namespace RALNOZA.PritaLio.PritaLioInterface
{
    public class QueryPlugin : BasePlugin
    {
    }
}
