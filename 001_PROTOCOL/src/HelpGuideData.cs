/*
 * Records which help guides each user has seen and stores that record as a FlatBuffers file under
 * the persistent data path. Show adds a (form name, index) pair for a user ID, skipping repeats,
 * and rewrites the whole file. DataLoad replaces the in-memory record from the file, and
 * IsNotWatched reports whether a pair is absent. DataLoad must run before the first Show, or
 * Show's save replaces the file with only the newer entries.
 */
using PROTOCOL.FLATBUFFERS;

using System;
using System.Collections.Generic;

public class HelpGuideItem  {    
    public HelpGuideItem(string dlg, int index) {
        DlgName = dlg;
        Index = index;
    }

    /// <summary>
    /// Equal when type, Index and DlgName all match; List.Contains in Show relies on this.
    /// </summary>
    public override bool Equals( object obj) {
        if( obj == null || GetType() != obj.GetType()) {
            return false;
        }
        var x = (HelpGuideItem)obj;
        return x.Index == Index && x.DlgName == DlgName;
    }

    public string DlgName;
    public int Index;
}

public class HelpGuideData {

    private Dictionary<long, List<HelpGuideItem>> showedList = new Dictionary<long, List<HelpGuideItem>>();
    System.String fileName = System.IO.Path.Combine( UnityEngine.Application.persistentDataPath, "GuideShowInfo.bytes");

    public void Show( long UID, string dlgName, int index) {
        if (!showedList.ContainsKey(UID)) {
            showedList.Add(UID, new List<HelpGuideItem>());
        }
        var item = new HelpGuideItem(dlgName, index);
        // Contains goes through Equals, so each form and index pair is stored once per user.
        if (!showedList[UID].Contains(item)) {
            showedList[UID].Add(item);
        }
        DataSave();
    }

    void DataSave() {
        // The builder starts at 1 byte and grows as needed. Strings and vectors are created before
        // the tables that point at them, because FlatBuffers builds children first.
        var builder = new FlatBuffers.FlatBufferBuilder(1);
        var shows = new FlatBuffers.Offset<GUIDE_SHOW_INFOS>[showedList.Count];
        int i = 0;
        foreach (var pair in showedList) {
            var uid = pair.Key;
            var dlgs = pair.Value;
            var showInfo = new FlatBuffers.Offset<GUIDE_SHOW_INFO>[dlgs.Count];
            for (int n = 0; n < dlgs.Count; n++) {
                var dlg = dlgs[n].DlgName;
                var index = dlgs[n].Index;
                var dlgOffset = GUIDE_SHOW_INFO.CreateDlgVector(builder, TKString.StringBytes(dlg));
                showInfo[n] = GUIDE_SHOW_INFO.CreateGUIDE_SHOW_INFO(builder, dlgOffset, index);
            }

            shows[i] = GUIDE_SHOW_INFOS.CreateGUIDE_SHOW_INFOS(builder, uid, GUIDE_SHOW_INFOS.CreateDlgsVector(builder, showInfo));
            i++;
        }
        var show = USER_GUIDE_SHOW_INFOS.CreateUSER_GUIDE_SHOW_INFOS(builder, USER_GUIDE_SHOW_INFOS.CreateGuideShowListVector(builder, shows));        
        builder.Finish(show.Value);
        // Writes every user's list each time; an I/O error propagates to Show's caller.
        System.IO.File.WriteAllBytes(fileName, builder.SizedByteArray());
    }

    internal void DataLoad() {
        var packetPool = new FlatBuffers.PacketPool<USER_GUIDE_SHOW_INFOS>();
        try {
            // A missing file leaves the current record unchanged. Read or parse errors propagate,
            // while the finally block still disposes the pool.
            if (System.IO.File.Exists(fileName) == false)
                return;
            var ack = System.IO.File.ReadAllBytes( fileName);
            var byteBuff = new FlatBuffers.ByteBuffer( ack);
            var info = USER_GUIDE_SHOW_INFOS.GetRootAsUSER_GUIDE_SHOW_INFOS(byteBuff, packetPool.NewPacket());
            // Cleared only after the root is read, so a failure before this line keeps the old
            // record.
            showedList.Clear();
            for( int i = 0; i < info.GuideShowListLength; i++) {
                var show = info.GetGuideShowList(i);
                long uid = show.UserID;
                for( int j = 0; j < show.DlgsLength; j++) {
                    var dlg = show.GetDlgs(j);
                    var name = TKString.BytesString( dlg.GetDlgBytes());
                    var index = dlg.Index;
                    if (!showedList.ContainsKey(uid)) {
                        showedList.Add(uid, new List<HelpGuideItem>());
                    }
                    showedList[uid].Add(new HelpGuideItem(name, index));
                }
            }
        }
        finally {
            packetPool.Dispose();
        }
    }

    internal bool IsNotWatched(long UID, string name, int index) {
        if (!showedList.ContainsKey(UID)) {
            return true;
        }
        // Compares the fields directly; a user with no list counts as having seen nothing.
        if (showedList[UID].Find(x => x.DlgName == name && x.Index == index) == null) {
            return true;
        }
        return false;
    }
}
