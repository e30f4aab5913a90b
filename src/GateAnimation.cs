/*
 * Drives all the gate Animators in the left and right gate lists by writing one integer parameter,
 * gateOpen, to each. Start merges both lists into gateContainer, so animateGate and gateState
 * depend on Start having run first.
 */
using UnityEngine;

public class GateAnimation : MonoBehaviour
{
    Animator anim;
    public GameObject[] lGate, rGate;
    GameObject[][] gateContainer = new GameObject[2][];
    // Use this for initialization
    void Start()
    {
        transform.InverseTransformDirection(Vector3.forward);
        gateContainer[0] = lGate;
        gateContainer[1] = rGate;
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey stays true on every frame the key is held, so A, B and C rewrite the value 1, 2
        // or 0 every frame.
        if (Input.GetKey(KeyCode.A))
            animateGate("gateOpen", 1);
        if (Input.GetKey(KeyCode.B))
            animateGate("gateOpen", 2);
        if (Input.GetKey(KeyCode.C))
            animateGate("gateOpen", 0);
    }
    
    
    void animateGate(string intName, int value)
    {
        for (int i = 0; i < gateContainer.Length; i++)
            for (int j = 0; j < gateContainer[i].Length; j++)
            {
                anim = gateContainer[i][j].GetComponent<Animator>();
                anim.SetInteger(intName, value);
            }
    }
    
    
    /// <summary>
    /// call from current level structure
    /// </summary>
    public void gateState(int value) 
    {
        animateGate("gateOpen", value);
    }
}
