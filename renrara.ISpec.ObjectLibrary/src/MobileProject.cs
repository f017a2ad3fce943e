/*
 * An empty, serializable class with no members or behaviour.
 */
namespace renrara.ISpec.ObjectLibrary
{
    [System.Serializable]
    public class MobileProject
    {
    }
}
