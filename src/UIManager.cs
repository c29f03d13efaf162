/*
 * Stores its own instance in a static field during Awake and clears it on destroy. Start and
 * Update are empty.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{

    private static UIManager ins;

    void Awake()
    {
        ins = this;
    }

    void OnDestroy()
    {
        ins = null;
    }

    void Start()
    {

    }

    void Update()
    {

    }




}
