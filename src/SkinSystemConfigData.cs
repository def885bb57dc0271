using System.Collections.Generic;

/// <summary>
/// The shop's items per category, as Config/SkinConfig lists them.
/// </summary>
public class SkinSystemConfigData {
    public List<SkinConfigItemData> cat_hats;//帽子
    public List<SkinConfigItemData> cat_clothers;//衣服
    public List<SkinConfigItemData> cat_themes;//主题
    public List<SkinConfigItemData> cat_traceses;//拖尾
}

public class SkinConfigItemData {
    public int id;
    public int price;
}
