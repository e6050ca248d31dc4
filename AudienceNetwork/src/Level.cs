/*
 * Level data: tileCount tiles are laid from tiles in order, repeating; plus obstacle meshes and
 * material.
 */
using UnityEngine;

public class Level : MonoBehaviour
{
	public Material obstacleMaterial;

	public Mesh barrel;

	public Mesh bigBouy;

	public Mesh pole;

	public Mesh net;

	public Mesh smallTriangleBouy;

	public Mesh smallRoundBouy;

	public GameObject[] tiles;

	public int tileCount = 10;
}
