/*
 * Keeps seven vehicle display clusters so that at most one is active. Start hides every cluster,
 * and each Show method turns exactly one cluster on and the other six off. The methods share only
 * the seven GameObject references, so the last Show call decides which cluster is visible.
 */
using UnityEngine;

public class ObjectDisabler : MonoBehaviour {

	/// <summary>
	/// These public fields are set in the Unity Inspector. Every Show method writes all seven, so
	/// adding a cluster means adding a line to Start and to every Show method.
	/// </summary>
	public GameObject OldTruckCluster;
    public GameObject BusCluster;
    public GameObject PickupCluster;
    public GameObject CoupeCluster;
    public GameObject BigFootCluster;
    public GameObject MotoCluster;
    public GameObject BikeCluster;

    // Use this for initialization
    void Start () {
        // Unity calls Start once before this component's first frame update, so a Show call made
        // earlier, such as from another object's Awake, is undone here.
        NGUITools.SetActive(OldTruckCluster, false);
        NGUITools.SetActive(BusCluster, false);
        NGUITools.SetActive(PickupCluster, false);
        NGUITools.SetActive(CoupeCluster, false);
        NGUITools.SetActive(BigFootCluster, false);
        NGUITools.SetActive(MotoCluster, false);
        NGUITools.SetActive(BikeCluster, false);
    }

    /// <summary>
    /// Each Show method sets all seven states, not just the one that changes, so the result never
    /// depends on which cluster was visible before.
    /// </summary>
    void ShowBus()
    {
        NGUITools.SetActive(OldTruckCluster, false);
        NGUITools.SetActive(BusCluster, true);
        NGUITools.SetActive(PickupCluster, false);
        NGUITools.SetActive(CoupeCluster, false);
        NGUITools.SetActive(BigFootCluster, false);
        NGUITools.SetActive(MotoCluster, false);
        NGUITools.SetActive(BikeCluster, false);
    }

    void ShowOldTruck()
    {
        NGUITools.SetActive(OldTruckCluster, true);
        NGUITools.SetActive(BusCluster, false);
        NGUITools.SetActive(PickupCluster, false);
        NGUITools.SetActive(CoupeCluster, false);
        NGUITools.SetActive(BigFootCluster, false);
        NGUITools.SetActive(MotoCluster, false);
        NGUITools.SetActive(BikeCluster, false);
    }

    void ShowCoupe()
    {
        NGUITools.SetActive(OldTruckCluster, false);
        NGUITools.SetActive(BusCluster, false);
        NGUITools.SetActive(PickupCluster, false);
        NGUITools.SetActive(CoupeCluster, true);
        NGUITools.SetActive(BigFootCluster, false);
        NGUITools.SetActive(MotoCluster, false);
        NGUITools.SetActive(BikeCluster, false);
    }

    /// <summary>
    /// ShowTruck activates PickupCluster, while OldTruckCluster is handled by ShowOldTruck.
    /// </summary>
    void ShowTruck()
    {
        NGUITools.SetActive(OldTruckCluster, false);
        NGUITools.SetActive(BusCluster, false);
        NGUITools.SetActive(PickupCluster, true);
        NGUITools.SetActive(CoupeCluster, false);
        NGUITools.SetActive(BigFootCluster, false);
        NGUITools.SetActive(MotoCluster, false);
        NGUITools.SetActive(BikeCluster, false);
    }

    void ShowBigFoot()
    {
        NGUITools.SetActive(OldTruckCluster, false);
        NGUITools.SetActive(BusCluster, false);
        NGUITools.SetActive(PickupCluster, false);
        NGUITools.SetActive(CoupeCluster, false);
        NGUITools.SetActive(BigFootCluster, true);
        NGUITools.SetActive(MotoCluster, false);
        NGUITools.SetActive(BikeCluster, false);
    }

    void ShowMoto()
    {
        NGUITools.SetActive(OldTruckCluster, false);
        NGUITools.SetActive(BusCluster, false);
        NGUITools.SetActive(PickupCluster, false);
        NGUITools.SetActive(CoupeCluster, false);
        NGUITools.SetActive(BigFootCluster, false);
        NGUITools.SetActive(MotoCluster, true);
        NGUITools.SetActive(BikeCluster, false);
    }

    /// <summary>
    /// Nothing in this class calls the Show methods, and being private they can only be reached by
    /// name, for example through Unity's SendMessage.
    /// </summary>
    void ShowBike()
    {
        NGUITools.SetActive(OldTruckCluster, false);
        NGUITools.SetActive(BusCluster, false);
        NGUITools.SetActive(PickupCluster, false);
        NGUITools.SetActive(CoupeCluster, false);
        NGUITools.SetActive(BigFootCluster, false);
        NGUITools.SetActive(MotoCluster, false);
        NGUITools.SetActive(BikeCluster, true);
    }
}
