/*
 * Load outcome callback: a game-data dictionary plus a player-data string, or a failure.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public interface IDataLoader
{
    void GameDataLoaded(IDictionary<string, object> gameData, string playerData);
    void DataLoadFailed();
}
