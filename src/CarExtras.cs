/*
 * Runs a nitrous boost meter: nosAmount refills slowly while idle and drains while boosting, and
 * the UI image is filled to match every frame. Boost starts from startNos or the N key. A
 * self-restarting coroutine then pushes the rigidbody forward until Update clears the flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class CarExtras : MonoBehaviour
{
    public GameObject nos;
    public Image nosSprite;
    bool isNosStarted = false;
    float nosAmount;
    // Use this for initialization
    void Start()
    {
        
    }

    public void startNos()
    {
        // The flag prevents a second coroutine chain, and the threshold blocks starting on a
        // nearly empty meter.
        if (!isNosStarted && nosAmount > 0.05f)
        {
            nos.SetActive(true);
            isNosStarted = true;
            StartCoroutine(nosFunc());
        }
    }

	// Update is called once per frame
	void Update ()
    {

        if (Input.GetKeyUp(KeyCode.N))
        {
            if (!isNosStarted && nosAmount > 0.05f)
            {
                nos.SetActive(true);
                isNosStarted = true;
                StartCoroutine(nosFunc());
            }
        }
        if (isNosStarted)
        {
            if (nosAmount <= 0)
            {
                nosAmount = 0;
                isNosStarted = false;
                nos.SetActive(false);
               
            }
            // At 0.05 per second, a full meter drains in about 20 seconds.
            nosAmount -= 0.05f * Time.deltaTime;
        }
        else
        {
            // At 0.01 per second, a full refill takes about 100 seconds.
            nosAmount += Time.deltaTime * 0.01f;
            if (nosAmount > 1)
            {
                nosAmount = 1;
            }
           
        }

        nosSprite.fillAmount = nosAmount;
	}

   
    IEnumerator nosFunc()
    {
        Debug.Log("Isnosstarted" + isNosStarted);
        if (isNosStarted)
        {
            yield return new WaitForSeconds(0.1f);

            GetComponent<Rigidbody>().AddForce(gameObject.transform.forward * 40f, ForceMode.Acceleration);
            Debug.Log("Nossing");
            // Restarting by name repeats the push every 0.1 seconds; after the flag clears, the
            // next run exits.
            StartCoroutine("nosFunc");
        }
    }
}
