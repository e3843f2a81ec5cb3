/*
 * Sets up and controls the player's train in the game scene. Awake publishes this object as a
 * static singleton. Start restarts the music, shows only the head model whose index equals
 * PlayerData's HeadId and points the camera at it, then shows one model in each of two tail slots
 * using the first two entries of the tail id list. StopTrain and TurnOn freeze and release every
 * 2D rigidbody under this object, and Escape returns to the lobby.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 管理整个列车
/// </summary>
public class TrainManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and not cleared in this class, so it refers to the TrainManager that woke most
    /// recently.
    /// </summary>
    public static TrainManager instance = null;

    [SerializeField] private CamFollow camFollow = null;

    [SerializeField] private GameObject[] headParts = null;
    [SerializeField] private GameObject[] tail01Parts = null;
    [SerializeField] private GameObject[] tail02Parts = null;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        AudioManager.instance.ResetMusic();
        AudioManager.instance.PlaySelectHead();

        int id = PlayerData.instance.HeadId;
        for (int i = 0; i < headParts.Length; i++)
        {
            if (id == i)
            {
                headParts[i].SetActive(true);
                camFollow.Target = headParts[i].transform;
            }
            else
            {
                headParts[i].SetActive(false);
            }
        }
        List<int> tailList = PlayerData.instance.GetTailIdList();
        // Both tail slots loop over tail01Parts.Length, so tail02Parts needs at least as many
        // entries and the tail list needs at least two. With tail ids [2, 0], slot one shows model
        // 2 and slot two shows model 0.
        for (int i = 0; i < tail01Parts.Length; i++)
        {
            if (tailList[0] == i)
            {
                tail01Parts[i].SetActive(true);
            }
            else
            {
                tail01Parts[i].SetActive(false);
            }
            if (tailList[1] == i)
            {
                tail02Parts[i].SetActive(true);
            }
            else
            {
                tail02Parts[i].SetActive(false);
            }
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Lobby");
            SDK_Manager.instance.ShowNative();
        }
    }

    public void StopTrain()
    {
        // Setting speed and torque to zero removes the drive from every wheel joint, so the wheels
        // no longer push the train.
        var allWJoint2D = GetComponentsInChildren<WheelJoint2D>();

        for (int i = 0; i < allWJoint2D.Length; i++)
        {
            JointMotor2D motor = new JointMotor2D
            {
                motorSpeed = 0.0f,
                maxMotorTorque = 0.0f
            };
            allWJoint2D[i].motor = motor;
        }
        var allRigibody2D = GetComponentsInChildren<Rigidbody2D>();

        for (int i = 0; i < allRigibody2D.Length; i++)
        {
            allRigibody2D[i].velocity = Vector3.zero;
            // FreezePosition locks x and y but leaves rotation free; TurnOn sets the constraints
            // back to None.
            allRigibody2D[i].constraints = RigidbodyConstraints2D.FreezePosition;
        }
    }

    public void TurnOn()
    {
        var allRigibody2D = GetComponentsInChildren<Rigidbody2D>();

        for (int i = 0; i < allRigibody2D.Length; i++)
        {
            allRigibody2D[i].constraints = RigidbodyConstraints2D.None;
        }
    }
}
