/*
 * Saved skin state: the selected item per category, a record per item with its ownership state and
 * grant time, and plain owned-ID lists that SkinSystemCtrl.Iteration copies into the records.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkinSystemData {
    public SkinSystemData() {
        Skin_Hats = new List<Skin_Item_Data> ();
        Skin_Clothers = new List<Skin_Item_Data> ();
        Skin_Theme = new List<Skin_Item_Data> ();
        Skin_Traces = new List<Skin_Item_Data> ();
    }

    public bool IsHasGuide { get; set; }
    public CatHatsType CatHats { get; set; }
    public CatClothersType CatClothers { get; set; }
    public BlockFillType BlockFill { get; set; }
    public TraceType Traces { get; set; }

    public List<Skin_Item_Data> Skin_Hats;//帽子
    public List<Skin_Item_Data> Skin_Clothers;//衣服
    public List<Skin_Item_Data> Skin_Theme;//主题
    public List<Skin_Item_Data> Skin_Traces;//拖尾
    
    /// <summary>
    /// These lists are not created by the constructor, so they can be null, which Iteration allows
    /// for.
    /// </summary>
    public List<int> Cat_Hats; //已经拥有的帽子集合 
    public List<int> Cat_Clothers; //已经拥有的衣服集合 
    public List<int> BlockFills; //已经拥有的块ID集合 
    public List<int> Traceses; //已经拥有的拖尾集合
}

public class Skin_Item_Data {
    public Skin_Item_Data() {
    }

    public int ID { get; set; }
    /// <summary>
    /// 0 means unowned, 1 owned, and 2 time-limited, the values set across the skin code.
    /// </summary>
    public int State { get; set; }

    /// <summary>
    /// Set by Save_LimitedTime_Skin from DateTime.Now; the item expires one day later.
    /// </summary>
    public string Get_Time { get; set; }
}
