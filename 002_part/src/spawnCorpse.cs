using UnityEngine;

public class spawnCorpse : MonoBehaviour
{
    public GameObject deadOutlineVar;
    public GameObject player;

    // Use this for initialization
    void Start()
    {
    }
	
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Spawns at the player's current position but keeps the prefab's own rotation.
    /// </summary>
    public void spawnCorpseFunction()
    {
        Instantiate(deadOutlineVar, player.transform.position, deadOutlineVar.transform.rotation);
    }
}
