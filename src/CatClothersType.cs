/// <summary>
/// Cloth ids in config order; the names are the ones DressUp.SetValue matches.
/// </summary>
public enum CatClothersType {
    Common,
    Cloth_Shark,
    Cloth_Clown,
    Cloth_Pirate,
    Cloth_Magician,
    Cloth_Bro,
    Cloth_Hero,
    Cloth_Angel,
    Cloth_Bat,
    Cloth_Student,
    Close_Sword,
    Cloth_Butterfly
}
