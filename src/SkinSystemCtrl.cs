/*
 * Brings saved skin state in line with the config at load. UpdateData appends a record for each
 * config entry that the save does not yet have, then copies ownership from the plain owned-ID
 * lists, then expires the selected item in each category if its one-day time limit has passed.
 * Save_LimitedTime_Skin grants a time-limited item by stamping its record with the current time.
 * All reads and writes go through SkinSystemModel's Config and SkinData.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SkinSystemCtrl : Singleton<SkinSystemCtrl> {
    private SkinSystemModel model;

    public SkinSystemCtrl () {
        model = Singleton<SkinSystemModel>.Instance;
    }

    public void UpdateData () {
        SkinSystemConfigData sscd = model.Config;
        SkinSystemData ssd = model.SkinData;
        List<SkinConfigItemData> _cat_clothers = sscd.cat_clothers;
        List<SkinConfigItemData> _cat_hats = sscd.cat_hats;
        List<SkinConfigItemData> _cat_themes = sscd.cat_themes;
        List<SkinConfigItemData> _cat_traceses = sscd.cat_traceses;

        // Saved records are matched to config entries by position; for example, with 6 config hats
        // and 4 saved records, entries 4 and 5 are appended with State 0.
        if (_cat_clothers.Count > ssd.Skin_Clothers.Count) {
            for (int i = ssd.Skin_Clothers.Count; i < _cat_clothers.Count; i++) {
                // Only the first config entry starts owned, and only when the saved list was
                // empty.
                Skin_Item_Data data = new Skin_Item_Data { ID = _cat_clothers[i].id, State = i == 0 ? 1 : 0 };
                ssd.Skin_Clothers.Add (data);
            }
        }

        if (_cat_hats.Count > ssd.Skin_Hats.Count) {
            for (int i = ssd.Skin_Hats.Count; i < _cat_hats.Count; i++) {
                Skin_Item_Data data = new Skin_Item_Data { ID = _cat_hats[i].id, State = i == 0 ? 1 : 0 };
                ssd.Skin_Hats.Add (data);
            }
        }

        if (_cat_themes.Count > ssd.Skin_Theme.Count) {
            for (int i = ssd.Skin_Theme.Count; i < _cat_themes.Count; i++) {
                Skin_Item_Data data = new Skin_Item_Data { ID = _cat_themes[i].id, State = i == 0 ? 1 : 0 };
                ssd.Skin_Theme.Add (data);
            }
        }

        if (_cat_traceses.Count > ssd.Skin_Traces.Count) {
            for (int i = ssd.Skin_Traces.Count; i < _cat_traceses.Count; i++) {
                Skin_Item_Data data = new Skin_Item_Data { ID = _cat_traceses[i].id, State = i == 0 ? 1 : 0 };
                ssd.Skin_Traces.Add (data);
            }
        }

        // Iteration runs after the append because it looks up records by ID and needs them to
        // exist.
        Iteration ();
        Check_TimeLimit_Item ();
    }

    private void Check_TimeLimit_Item () {
        // Only the currently selected item in each category is checked here; unselected expired
        // items stay at State 2 until a shop tile's countdown resets them.
        Skin_Item_Data data = model.GetSkinItem (Skin_Type.Hats, (int)model.SkinData.CatHats);
        if(data.State == 2) {
            System.DateTime old_time = System.DateTime.Parse(data.Get_Time);
            // Expired once now is at or after Get_Time plus one day.
            int result = DateTime.Now.CompareTo(old_time.AddDays(1));
            if(result >= 0) {
                data.State = 0;
                model.SkinData.CatHats = CatHatsType.Common;
            }
        }
        
        data = model.GetSkinItem (Skin_Type.Clothers, (int)model.SkinData.CatClothers);
        if(data.State == 2) {
            System.DateTime old_time = System.DateTime.Parse(data.Get_Time);
            int result = DateTime.Now.CompareTo(old_time.AddDays(1));
            if(result >= 0) {
                data.State = 0;
                model.SkinData.CatClothers = CatClothersType.Common;
            }
        }

        data = model.GetSkinItem (Skin_Type.Themes, (int)model.SkinData.BlockFill);
        if(data.State == 2) {
            System.DateTime old_time = System.DateTime.Parse(data.Get_Time);
            int result = DateTime.Now.CompareTo(old_time.AddDays(1));
            if(result >= 0) {
                data.State = 0;
                model.SkinData.BlockFill = BlockFillType.Common;
            }
        }
        
        data = model.GetSkinItem (Skin_Type.Traces, (int)model.SkinData.Traces);
        if(data.State == 2) {
            System.DateTime old_time = System.DateTime.Parse(data.Get_Time);
            int result = DateTime.Now.CompareTo(old_time.AddDays(1));
            if(result >= 0) {
                data.State = 0;
                model.SkinData.Traces = TraceType.Common;
            }
        }
    }

    /// <summary>
    /// 以前版本叠代部分(用户之前存档如果有2个以上的数据)
    /// </summary>
    private void Iteration () {
        List<int> _cat_hats = model.SkinData.Cat_Hats;
        // Each ID in a list is marked owned; a list is applied only if it holds two or more IDs.
        if (_cat_hats != null && _cat_hats.Count > 1) {
            for (int i = 0; i < _cat_hats.Count; i++) {
                // Find must return a record for each ID, which the earlier append makes likely for
                // IDs in config.
                model.SkinData.Skin_Hats.Find (p => {
                    return p.ID == _cat_hats[i];
                }).State = 1;
            }
        }
        List<int> _cat_clothers = model.SkinData.Cat_Clothers;
        if (_cat_clothers != null && _cat_clothers.Count > 1) {
            for (int i = 0; i < _cat_clothers.Count; i++) {
                model.SkinData.Skin_Clothers.Find (p => {
                    return p.ID == _cat_clothers[i];
                }).State = 1;
            }
        }
        List<int> _block_fills = model.SkinData.BlockFills;
        if (_block_fills != null && _block_fills.Count > 1) {
            for (int i = 0; i < _block_fills.Count; i++) {
                model.SkinData.Skin_Theme.Find (p => {
                    return p.ID == _block_fills[i];
                }).State = 1;
            }
        }
        List<int> _traceses = model.SkinData.Traceses;
        if (_traceses != null && _traceses.Count > 1) {
            for (int i = 0; i < _traceses.Count; i++) {
                model.SkinData.Skin_Traces.Find (p => {
                    return p.ID == _traceses[i];
                }).State = 1;
            }
        }
        _block_fills = null;
        _traceses = null;
        _cat_hats = null;
        _cat_clothers = null;
    }

    public void Save_LimitedTime_Skin (Skin_Type type, int id) {
        // Sets the flag that the shop clears when it opens.
        GlobalVariables.showShopRedPoint = true;
        switch(type) {
            case Skin_Type.Hats:
                var data = Singleton<SkinSystemModel>.Instance.SkinData.Skin_Hats.Find (p => {
                    return p.ID == id;
                });
                data.State = 2;
                // Stored as a local-time string; later code parses it back with DateTime.Parse.
                data.Get_Time = System.DateTime.Now.ToString();
                break;
            case Skin_Type.Clothers:
                var data1 = Singleton<SkinSystemModel>.Instance.SkinData.Skin_Clothers.Find (p => {
                    return p.ID == id;
                });
                data1.State = 2;
                data1.Get_Time = System.DateTime.Now.ToString();
                break;
            case Skin_Type.Themes:
                var data2 = Singleton<SkinSystemModel>.Instance.SkinData.Skin_Theme.Find (p => {
                    return p.ID == id;
                });
                data2.State = 2;
                data2.Get_Time = System.DateTime.Now.ToString();
                break;
            case Skin_Type.Traces:
                var data3 = Singleton<SkinSystemModel>.Instance.SkinData.Skin_Traces.Find (p => {
                    return p.ID == id;
                });
                data3.State = 2;
                data3.Get_Time = System.DateTime.Now.ToString();
                break;
        }
    }
}
