using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Skin config from Config/SkinConfig and the player's skin records, loaded from the JSON saved
/// under the PlayerPrefs key "SkinData".
/// </summary>
public class SkinSystemModel : Singleton<SkinSystemModel> {
    private SkinSystemConfigData _config;
    private SkinSystemData _skinData;

    public SkinSystemConfigData Config {
        get {
            if (_config == null) {
                _config = JsonConvert.DeserializeObject<SkinSystemConfigData> (Resources.Load<TextAsset> ("Config/SkinConfig").text);
            }
            return _config;
        }
    }

    /// <summary>
    /// The saved records, or new empty ones when nothing is saved.
    /// </summary>
    public SkinSystemData SkinData {
        get {
            if (_skinData == null) {
                string json = PlayerPrefs.GetString ("SkinData", string.Empty);
                _skinData = string.IsNullOrEmpty (json) ? new SkinSystemData () : JsonConvert.DeserializeObject<SkinSystemData> (json);
            }
            return _skinData;
        }
    }

    /// <summary>
    /// The record of that id in the type's list, or null when there is none.
    /// </summary>
    public Skin_Item_Data GetSkinItem (Skin_Type type, int id) {
        List<Skin_Item_Data> items = SkinData.Skin_Hats;
        switch (type) {
            case Skin_Type.Clothers:
                items = SkinData.Skin_Clothers;
                break;
            case Skin_Type.Themes:
                items = SkinData.Skin_Theme;
                break;
            case Skin_Type.Traces:
                items = SkinData.Skin_Traces;
                break;
        }
        return items.Find (p => {
            return p.ID == id;
        });
    }

    public double GetHatsPrice (int id) {
        return GetPrice (Config.cat_hats, id);
    }

    public double GetClothersPrice (int id) {
        return GetPrice (Config.cat_clothers, id);
    }

    public double GetFillsPrice (int id) {
        return GetPrice (Config.cat_themes, id);
    }

    public double GetTracesPrice (int id) {
        return GetPrice (Config.cat_traceses, id);
    }

    private double GetPrice (List<SkinConfigItemData> items, int id) {
        return items.Find (p => {
            return p.id == id;
        }).price;
    }
}
