/*
 * Singleton registry of story scripts keyed by index, plus the list of indices not yet read.
 * ReadRandomly picks an unread script at random, records it in the local SQLite table under the
 * user's UID, and removes it from the unread list. Each script is therefore served once until the
 * lists are rebuilt. InitScript prepares that table before resetting the lists.
 */
using System.Collections.Generic;
using UnityEngine;
using SQLITE.QUERY;

public class StoryScriptManager : NrTSingleton<StoryScriptManager>
{
    private List<int> _unreadIndices = new List<int>();
    private Dictionary<int, StoryScript> _scripts = new Dictionary<int, StoryScript>();
    private int _currentLevel = 1;
    private StoryScriptManager()
    {

    }

    public void InitScript()
    {
        InitLocalDB();
        InitList();
    }

    public void Clear()
    {
        InitList();
    }

    public StoryScript ReadRandomly()
    {
        if (_unreadIndices.Count == 0)
            return null;

        int randomIndex = GetRandomIndex();
        var script = GetScript(randomIndex);

        RegisterToLocalDB(randomIndex);
        RemoveIndexFromList(randomIndex);
        
        return script;
    }

    /// <summary>
    /// Replacing an existing index keeps its read state, because the index is not re-added to the
    /// unread list.
    /// </summary>
    public void AddScript(int index, string charNameString, params string[] scripts)
    {
        if (_scripts.ContainsKey(index))
        {
            _scripts[index] = new StoryScript(index, charNameString, scripts);
            return;
        }

        _scripts.Add(index, new StoryScript(index, charNameString, scripts));
        _unreadIndices.Add(index);
    }

    public bool HasScript()
    {
        return _unreadIndices.Count > 0;
    }

    /// <summary>
    /// The loop body only assigns castleLevel, so _currentLevel becomes castleLevel when the start
    /// level is at most castleLevel and otherwise stays as it was. Example: a current level of 3
    /// with castle level 5 gives 5, while 6 with castle level 5 stays 6.
    /// </summary>
    public void OpenNewScript(int castleLevel, bool bChangeLanguage = false)
    {
        int nScriptCastleLevel = _currentLevel;
        if(bChangeLanguage)
        {
            nScriptCastleLevel = 1;
        }

        for(int k = nScriptCastleLevel; k <= castleLevel; ++k)
        {
            _currentLevel = castleLevel;
        }
        
    }

    private int GetRandomIndex()
    {
        int randomIndex = Random.Range(0, _unreadIndices.Count);
        return _unreadIndices[randomIndex];
    }

    private StoryScript GetScript(int index)
    {
        return _scripts[index];
    }

    private void RegisterToLocalDB(int index)
    {
        ISQLiteQuery query = new Query_AddStoryScript(NrTSingleton<User>.Instance.UID, index);
        query.Excute();
    }

    private void RemoveIndexFromList(int index)
    {
        _unreadIndices.Remove(index);
    }

    private void InitLocalDB()
    {
        ISQLiteQuery query = new Query_InitStoryTable(NrTSingleton<User>.Instance.UID);
        query.Excute();
    }

    /// <summary>
    /// Drops every script as well as the unread indices.
    /// </summary>
    private void InitList()
    {
        _unreadIndices.Clear();
        _scripts.Clear();
    }
}
