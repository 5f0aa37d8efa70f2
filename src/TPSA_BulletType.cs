/// <summary>
/// Holds only an enum, Type, that has no members.
/// </summary>
public class TPSA_BulletType {
    public enum Type { }
}
