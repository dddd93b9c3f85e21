/// <summary>
/// Holds one constant giving the module's name as an uppercase string.
/// </summary>
internal struct Defines
{
    public const string ModuleName = "CEIADAPTERIDATAPATH";
}
