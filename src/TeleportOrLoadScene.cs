using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sends the ball to a linked or random teleport after a delay, or marks the level complete and
/// loads the next scene.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class TeleportOrLoadScene : MonoBehaviour
{
	[Header("SETUP | Level Finish")]
	[Tooltip("Check this box if this is the end of the level. If this box is unchecked, this teleport must be linked to annother teleport")]
	public bool levelFinish;
	public string sceneToLoad;

	[Header("SETUP | Teleport")]
	public GameObject	destinationObject;									//A second teleport that the mazeball will be sent to

	[Header("SETUP | Randomized Teleport")]
	public bool	randomizeTeleport;
	[Tooltip("Only fill if randomizing teleportation")]
	public TeleportOrLoadScene[] possibleDestinations;							//Other teleports that the mazeball will be sent to

	[Header("SETUP | Audio")]
	public AudioClip	clip;												//SoundEffect that plays when the mazeball enters a teleport/portal

	[Header("DATA | General")]
	public bool		ignoreState;											//Determines if a teleport can be used, set by teleport script
	public TeleportOrLoadScene destination;									//The current destination the teleport is sending the mazeball to
	public AudioSource 	aSource;
	public GameObject 	mazeBall;

	[Tooltip("This should be determined by the script and does not need to be changed")]
	public bool[] randomDestinationsTeleportedTo;								//Keeps track of what destinations the script has visited.

    public int levelNumber;
	public GameObject TeleportFeedback;
	// Time when the movement started.
	private float startTime;

	public GameObject Shimmer;

	public float loadSceneDelay = 2f;

	// Total of the journey in seconds.
	public float journeyTime = 1.5f;

	// Use this for initialization
	void Start ()
	{
	// One flag per possible destination. An empty possibleDestinations makes random teleporting
	// fail on its first use.
	randomDestinationsTeleportedTo = new bool[possibleDestinations.Length];

	mazeBall = FindObjectOfType<MazeBall> ().gameObject;

	aSource = gameObject.GetComponent<AudioSource>(); 
			aSource.spatialBlend = 1;

	ignoreState = false;

	startTime = Time.time;

	}

	public void OnTriggerEnter (Collider collider)
	{
		// Player enters teleport while teleport is not on cooldown
		if (collider.gameObject == LevelControl.mazeball.gameObject)
		{
			//Teleport not at end of level
			if (randomizeTeleport == true && ignoreState == false)
			{
				//Randomly
				int possibleDestinationsIndex = 0;
				// Picks an index not used yet. Once all are used, the flags are cleared and the
				// cycle starts over, so each destination comes up once per round.
				do 
				{
					bool allPossibleDestinationsUsed = true;
					for (int i = 0; i <randomDestinationsTeleportedTo.Length; i++)
					{
						if (randomDestinationsTeleportedTo [i] == false)
						{
							allPossibleDestinationsUsed = false;
						}
					}

					//Resets array after all destinations have been used
					if (allPossibleDestinationsUsed)
					{
						for (int j = 0; j < randomDestinationsTeleportedTo.Length; j++)
						{
							randomDestinationsTeleportedTo [j] = false;
						}

					}

					possibleDestinationsIndex = Random.Range (0, possibleDestinations.Length);
				}while(randomDestinationsTeleportedTo [possibleDestinationsIndex]);

				//Sets destination and alerts destination that it has been teleported to
				destination = possibleDestinations [possibleDestinationsIndex];
				randomDestinationsTeleportedTo[possibleDestinationsIndex] = true;
				print(this.gameObject + " | RANDOM TELEPORTING to: "+ destination);
				
				// Blocks the destination's trigger so the ball is not sent straight back on
				// arrival; its OnTriggerExit clears the block.
				destination.ignoreState = true;
				aSource.clip = clip;
				aSource.Play();
				var cloneTPFeedback = Instantiate (TeleportFeedback,this.transform.position, this.transform.rotation);
					print ("Start Point: " + this.transform.position);
					print ("End Point: " + destination.transform.position);
					cloneTPFeedback.GetComponent<TeleportFeedbackMovement>().setEndPoints (this.transform.position , destination.transform.position);
				//Moves the mazeball away until the teleport sequence places it at the destination
				mazeBall.transform.position = Vector3.zero;
			this.Invoke("TeleportSequence", loadSceneDelay);


			}
			//Teleport to the linked destination
			else if (levelFinish == false && ignoreState == false)
			{

			//Determines destination
				destination = destinationObject.GetComponent<TeleportOrLoadScene>();

				print(this.gameObject + " | TELEPORTING to: " + destination);

			//Alerts destination of teleport and activates its cooldown status

				destination.ignoreState = true;
				aSource.clip = clip;
				aSource.Play();
				var cloneTPFeedback = Instantiate (TeleportFeedback,this.transform.position, this.transform.rotation);
					cloneTPFeedback.GetComponent<TeleportFeedbackMovement> ().setEndPoints (this.transform.position , destination.transform.position);
					mazeBall.transform.position = Vector3.zero;

					print ("Start Point: " + this.transform.position);
					print ("End Point: " + destination.transform.position);
					this.Invoke ("TeleportSequence", loadSceneDelay);

			}
			else if (levelFinish == true && ignoreState == false)
			{

                print ("LOADING_SCENE");
                // Set here and again just before saving, so the level counts as finished even
                // before the delayed load runs.
                GameControl.control.Level [levelNumber] = true;

								
								FindObjectOfType<LevelControl>().GetComponent<FadeIn> ().BeginFade (1);
								this.Invoke("LoadSceneAfterDelay", loadSceneDelay);
            }        
		}

			if (collider.gameObject.name == "TalkingSphere(Clone)")
			{
				Instantiate (Shimmer, this.transform.position, this.transform.rotation);
			}
	}

    public void LoadSceneAfterDelay ()
    {
                
                GameControl.control.Level [levelNumber] = true;
                GameControl.control.save ();
                SceneManager.LoadScene (sceneToLoad);

    }

		public void OnTriggerExit (Collider collider)
		{
			if (collider.gameObject == LevelControl.mazeball.gameObject)
			{
				// Clears the cooldown on this teleport once the ball leaves it, which re-arms any
				// destination blocked by another teleport.
				ignoreState=false;
			}

		}

	public void TeleportSequence ()
	{
		// Uses whichever destination was set last. If another teleport fires during the delay,
		// both use their own destination fields.
		mazeBall.transform.position = destination.transform.position;
	}



}
