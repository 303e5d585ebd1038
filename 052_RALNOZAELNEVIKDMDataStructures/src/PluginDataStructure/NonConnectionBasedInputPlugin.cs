/*
 * Input plugin subtype that adds nothing to InputPlugin.
 */
namespace RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure
{
    public class NonConnectionBasedInputPlugin : InputPlugin 
    {
    }
}
