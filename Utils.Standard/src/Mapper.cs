namespace Utils
{
    using LordeZo;

    /// <summary>
    /// Static class in the Utils namespace that imports LordeZo; it declares no members.
    /// </summary>
    public static class Mapper
    {
	}
}
