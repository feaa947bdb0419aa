/*
 * Builds the road ahead of the player from block prefabs. Update paves whenever the player gets
 * within half a block of the newest block. Each new block goes blockYScale further along -z, with
 * a defaultStreet placed at the same spot, and raises the game speed. currents keeps the spawned
 * blocks oldest first, so the oldest ones are culled. GameManager swaps the block set through
 * SetBlockSet. Boss sets are laid in list order instead of at random.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlockManager : MonoBehaviour {

	public GameObject player;
	public float blockYScale;
	public GameObject last;
	public int currentID;
	public int culling;
	public GameObject defaultStreet;
	public List<GameObject> currents;
	//current block set;
	public List<GameObject> blocks;
	public int numberCreated;
	public bool nextIsBoss = false;
	public GameObject bossWarning;

	public float instantiateAhead = 2f;

	// Use this for initialization
	void Start () {
		currents.Add(last);
	}

	/// <summary>
	/// Repeats the random draw until the index differs from currentID, so the same block is never
	/// used twice in a row; a one-block set always uses index 0.
	/// </summary>
	void RandNextBlock()
	{
		while(true)
		{
			if(blocks.Count == 1)
			{
				currentID = 0; break;
			}
			int random = Random.Range(0, blocks.Count);
			if(random != currentID)
			{
				currentID = random;
				break;
			}
		}
	}	

	void InstantiateBlock()
	{
		if(!nextIsBoss)
			RandNextBlock ();

		Vector3 pos = last.transform.position;
		pos.z -= blockYScale;
		GameObject block = Instantiate(blocks[currentID], pos, blocks[currentID].transform.rotation) as GameObject;
		currents.Add(block);

		numberCreated++;

		last = block;
		Instantiate(defaultStreet, pos, defaultStreet.transform.rotation);

		GameManager.instance.AddGameSpeed();

		// In boss mode SetBlockSet resets currentID to 0 and each spawn advances it by one, so the
		// boss blocks come out in list order.
		if(nextIsBoss)
			currentID ++;
		
	}

	void PaveNext()
	{
		// With instantiateAhead 2, i takes the values 1 and 2, so each call places two blocks.
		for(int i = 1; i < instantiateAhead + 1; i++)
		{
			InstantiateBlock();
		}
	}

	void Update () {
		if(last.transform.position.z + blockYScale/2 > player.transform.position.z)
		{
			PaveNext();
		}
		// Only the oldest block is removed per frame, so the list shrinks toward culling one entry
		// at a time.
		if(currents.Count > culling)
		{
			Destroy(currents[0]);
			currents.RemoveAt(0);
		}
	}

	public void SetBlockSet(List<GameObject> bs, bool isBoss)
	{
		blocks = bs;
		numberCreated = 0;
		nextIsBoss = isBoss;
		if(isBoss)
		{
			currentID =0;
			Blink();
		}
	}

	/// <summary>
	/// Shows the boss warning for 2 seconds.
	/// </summary>
	public void Blink()
	{
		bossWarning.SetActive(true);
		Invoke("UnBlink", 2f);
	}

	public void UnBlink()
	{
		bossWarning.SetActive(false);
	}

	void OnDrawGizmos()
	{
	}
}
