using UnityEngine;
using UnityEngine.UI;


public class InAppCoins : MonoBehaviour
{

    public Text _CoinsCount;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // This refreshes every frame, so the text tracks totalScore without any change event.
        _CoinsCount.text = StoreController.Instance.totalScore.ToString();
    }
}
