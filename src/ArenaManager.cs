using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the ordered list of arenas; the list index is the arena number used by level selection.
/// </summary>
public class ArenaManager : MonoBehaviour
{
    [System.Serializable]
    public class ArenaAttributes
    {
        public string Name;
        public string SceneName;
    }

    #region Variables
    public List<ArenaAttributes> arenaAttributes;
    #endregion

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
      
    }
}
