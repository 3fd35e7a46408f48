/*
 * Runs one level of a shooter game. GameController reads the level from MenuUIManager.levelindex
 * and looks up that level's counts in GameData. It fills and shows a paused instruction screen,
 * places the player at a random spawn point, and stores a wind direction in PlayerPrefs. After
 * taptoPlay it spawns enemies in waves, and each frame it checks ScoreManager counters to finish
 * the level or start the next wave. The other classes work alongside it: per-type spawners keep
 * one live enemy until a quota is used up, WeponData seeds PlayerPrefs on first launch,
 * PlaceObjectAccordinToPlayerPos follows the chosen spawn index, and HealthManager passes bullet
 * hits to UiController.
 */
using UnityEngine;
using System.Text;



public class GameController : MonoBehaviour {

	/// <summary>
	/// Spawn points for the player. One is picked at random in instanitate_Player, and its index is
	/// kept in asigned_Position.
	/// </summary>
	public Transform[] possiblePlayerPosition;
	[HideInInspector]
	public  int asigned_Position;
	public GameObject Player;
	public GameObject playerObj;

	public GameObject Civilian;

	public GameObject SpawnerObj;

	public GameObject InstructionScreen;
	public GameObject PatrolText;
	public GameObject towerText;
	public GameObject parachuteText;
	public GameObject vehicletext	;
	public GameObject InGameUi;
	public GameObject MissionReward_text;
	public GameObject CumulativeText;
	public GameObject MissionindexText;

	/// <summary>
	/// These three strings are joined with a mission number to build PlayerPrefs keys and values
	/// such as "Mission4" = "Unlocked".
	/// </summary>
	private string Miss="Mission";
	private string Un="Unlocked";
	private string Com="Completed";

	public static GameController myInstance = null;

	public static GameController Instance
	{
		get
		{
			// Lazy lookup: the first access searches the scene, and later calls reuse the cached
			// reference until it becomes null.
			if(myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(GameController)) as GameController;
			}
			return myInstance; 
		}
	}

	void Awake(){
		// MenuUIManager.levelindex counts from 1, but the GameData arrays count from 0.
		// array_index must be set first because every call below reads it.
		array_index=MenuUIManager.levelindex - 1;
		levelInstructionBeforeGamePlay();
		instanitate_Player();
		setWindDirection();
		get_EnemyValue(array_index);
		get_wave_Amount(array_index);
		get_EnemiesPerWave(array_index);



	}
	/// <summary>
	/// Reads the wave count for the level and caches it in wave_amount. It divides in
	/// get_EnemiesPerWave and in every per-type wave size, so a zero here makes those divisions
	/// throw.
	/// </summary>
	int get_wave_Amount(int index)
	{
		return wave_amount=GameData.Instance.Get_EnemiesWave(index);
	}
	void  instanitate_Player(){
		playerObj=Instantiate(Player) as GameObject;
		// The integer overload of Random.Range leaves out the upper bound, so the index always
		// falls inside the array.
		asigned_Position=Random.Range(0,possiblePlayerPosition.Length);
		Debug.Log(asigned_Position);
		playerObj.transform.position = new Vector3 (possiblePlayerPosition [asigned_Position].transform.position.x, possiblePlayerPosition [asigned_Position].transform.position.y, possiblePlayerPosition [asigned_Position].transform.position.z);
		playerObj.transform.eulerAngles=possiblePlayerPosition [asigned_Position].transform.eulerAngles;
	
	}
	void  clearAssignedPosition()
	{
		// Marks every target slot as free again, so get_free_target_index can hand them out for a
		// new wave.
		for(int a=0;a<assignedPosition.Length;a++)
		{
			assignedPosition[a]=0;

		}
	}

	/// <summary>
	/// Slot flags for get_free_target_index: 0 means free, and 1 means handed out during the
	/// current wave.
	/// </summary>
	public int[] assignedPosition;
	public int RandomPostionPoint;
	public int Destination_point;

	public int get_free_target_index()
	{
		// Draws a random slot. If that slot is taken, the method calls itself and draws again
		// until it finds a 0. It then marks the slot 1 and returns it through Destination_point,
		// which the innermost call sets.
		RandomPostionPoint = Random.Range(0, assignedPosition.Length);
		if (assignedPosition[RandomPostionPoint] == 0)
		{
			assignedPosition[RandomPostionPoint] = 1;
			Destination_point = RandomPostionPoint;
		}
		else
		{
			get_free_target_index();
		}

		return Destination_point;
	}


	/// <summary>
	/// Total enemies for the level, the sum of the four type counts. Update compares it with
	/// ScoreManager.Enemycounter to decide when the level is finished.
	/// </summary>
	public int EnemyValue;

	int get_EnemyValue(int index)
	{


		// For example, 4 patrol, 2 tower, 1 parachute and 3 vehicle enemies give an EnemyValue of
		// 10.
		return EnemyValue= GameData.Instance.Get_EnemyPatrolQuantity (index) + GameData.Instance.Get_EnemyTowerQuantity (index) + GameData.Instance.Get_EnemyParachuteQuantity (index) + GameData.Instance.Get_EnemyVehicleQuantity (index);
	}

	void instanitateCivilian()
	{
	}

	public GameObject[] _objects;

	void beforeInstructionscreen()
	{
	}

	void aftrinstructionscreen(){

			generate_Wave ();


	}
	/// <summary>
	/// Spawns one wave of each enemy type in a fixed order. Each type keeps its own running
	/// counter, so repeated waves never spawn more than that type's level quota.
	/// </summary>
	private void generate_Wave()
	{
		Debug.Log("Wave is generated");
		Generate_Tower_Enemy();
		Generate_Vehicle_Enemy();
		Generate_Patrol_Enemy();
		Generate_Parachute_Enemy ();
	}

	/// <summary>
	/// Fills the briefing texts from GameData for the current level, then sets timeScale to 0 so
	/// the game holds still until taptoPlay. Update still runs while paused, which lets the T key
	/// start the level.
	/// </summary>
	void levelInstructionBeforeGamePlay(){
		beforeInstructionscreen ();
		InstructionScreen.SetActive(true);
		MissionindexText.GetComponent<UnityEngine.UI.Text> ().text=MenuUIManager.levelindex.ToString();
		PatrolText.GetComponent<UnityEngine.UI.Text>().text=GameData.Instance.Get_EnemyPatrolQuantity(array_index).ToString();
		towerText.GetComponent<UnityEngine.UI.Text>().text=GameData.Instance.Get_EnemyTowerQuantity(array_index).ToString();
		parachuteText.GetComponent<UnityEngine.UI.Text>().text=GameData.Instance.Get_EnemyParachuteQuantity(array_index).ToString();
		vehicletext.GetComponent<UnityEngine.UI.Text>().text=GameData.Instance.Get_EnemyVehicleQuantity(array_index).ToString();
		MissionReward_text.GetComponent<UnityEngine.UI.Text>().text=GameData.Instance.Get_levelReward(array_index).ToString();
		CumulativeText.GetComponent<UnityEngine.UI.Text>().text=GameData.Instance.Get_CumulativeLR(array_index).ToString();
		Time.timeScale=0;
	}

	/// <summary>
	/// Starts play: it restores normal time before the first wave is spawned and sets the static
	/// isIntructionplay flag. It also looks up an object named "ClickSound" by name, so that object
	/// must exist in the scene.
	/// </summary>
	public void taptoPlay(){
	
		Time.timeScale = 1;
		InstructionScreen.SetActive (false);
		aftrinstructionscreen ();
		isIntructionplay = true;
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();
	
	}


	public int time;
	public bool LevelFinished;
	int MissIndex;
	int array_index;
	int wave_amount;
	int enemiesperWave;
	public GameObject EnemyTower;
	public GameObject EnemyPatrol;
	public GameObject EnemyParachute;
	public GameObject EnemyVehicle;
	public GameObject enemiesWaveCount;	
	public Transform[] AvailablePositionsForTower;
	public Transform[] AvailablePositionsForPatrol;
	public Transform[] AvailablePositionsForParachute;
	public Transform[] AvailablePositionsForVehicle;
	int towerEnemyLimit;
	private int CounterForTowerEnemy;
	private int towerEnemy_perWave;

	int patrolEnemyLimit;
	private int CounterForpatrolEnemy;
	private int patrolEnemy_perWave;

	int parachuteEnemyLimit;
	private int CounterForparachuteEnemy;
	private int parachuteEnemy_perWave;

	int vehicleEnemyLimit;
	private int CounterForvehicleEnemy;
	private int vehicleEnemy_perWave;

	[HideInInspector]
	public static bool isIntructionplay;

	private bool isfinished;

	/// <summary>
	/// Integer division of the level total by the wave count, rounded down. For example, 10 enemies
	/// over 3 waves gives 3. Update compares ScoreManager.EnemyWaveCount with this value to trigger
	/// the next wave.
	/// </summary>
	int get_EnemiesPerWave(int index)
	{
		return enemiesperWave=get_EnemyValue(index)/get_wave_Amount(index);
	}


	int windDirection;
	void setWindDirection()
	{
		// The integer overload returns 0 to 9. Values 0 to 5 (six of ten) store "Right2Left", and
		// 6 to 9 store "Left2Right".
		windDirection=Random.Range(0,10);
		if (windDirection<=5) {
			Debug.Log(windDirection);
			PlayerPrefs.SetString ("WindDirection", "Right2Left");
			Debug.Log(PlayerPrefs.GetString ("WindDirection"));

		} else {
			Debug.Log(windDirection);
			PlayerPrefs.SetString ("WindDirection", "Left2Right");
			Debug.Log(PlayerPrefs.GetString ("WindDirection"));
		}

	}


	[HideInInspector]
	public GameObject motionBlurCamera;

	// Use this for initialization
	void Start () {
		// Reads back the value that setWindDirection stored in Awake, which runs before Start.
		string WindDirection=PlayerPrefs.GetString ("WindDirection");
		Debug.Log(WindDirection);
	
		motionBlurCamera=GameObject.FindGameObjectWithTag ("MainCamera");
	}

	/// <summary>
	/// Writes the given status under the next mission's key. With levelindex 3, it writes
	/// "Mission4" = "Unlocked".
	/// </summary>
	void setLevelStatus(string U)
	{
		MissIndex=MenuUIManager.levelindex+1;
		PlayerPrefs.SetString(Miss+""+MissIndex+"",U);
	}

	/// <summary>
	/// Writes the given status under the current mission's key. With levelindex 3, it writes
	/// "Mission3" = "Completed".
	/// </summary>
	void setCompeletedLevelStatus(string C)
	{
		MissIndex=MenuUIManager.levelindex;
		PlayerPrefs.SetString(Miss+""+MissIndex+"",C);
	}

	// Update is called once per frame
	void Update () {
		// A keyboard shortcut that does the same as tapping the instruction screen.
		if (Input.GetKeyDown (KeyCode.T)) {
			taptoPlay ();
		}



		// The isfinished guard makes the completion branch run only once. Without it, PlayerPrefs
		// would be written again every frame after the last kill.
		if(EnemyValue==ScoreManager.Instance.Enemycounter && !isfinished){
			isfinished=true;
			LevelFinished=true;
			setLevelStatus(Un);
			setCompeletedLevelStatus(Com);
		}
		// Once the kills counted in the current wave reach the per-wave figure, the counter is
		// reset, target slots are freed and another wave is spawned. Each type's limit stops
		// spawning once its quota is used up.
		if(ScoreManager.Instance.EnemyWaveCount==get_EnemiesPerWave(array_index))
		{
			ScoreManager.Instance.EnemyWaveCount=0;
			clearAssignedPosition();
			generate_Wave();
		}

		if(Input.GetKeyDown(KeyCode.B)){
			float fov=motionBlurCamera.GetComponent<Camera>().camera.fieldOfView;
			motionBlurCamera.GetComponent<MotionBlur>().blurAmount=0.8f;
			// Lerp with t = 1 returns the target, so the field of view jumps straight to 10 rather
			// than easing toward it.
			motionBlurCamera.GetComponent<Camera>().camera.fieldOfView=Mathf.Lerp(fov,10,1f);
		}
	}

	/// <summary>
	/// Reads the tower quota and caches it in towerEnemyLimit, which the loop in
	/// Generate_Tower_Enemy also checks.
	/// </summary>
	int get_Enemy_tower_Limit(int index)
	{
		return towerEnemyLimit=GameData.Instance.Get_EnemyTowerQuantity(index);
	}

	int get_tower_Enemies_per_Wave(int index)
	{
		return towerEnemy_perWave=(get_Enemy_tower_Limit(array_index)+get_wave_Amount(array_index)-1)/get_wave_Amount(array_index);
	}	

	void Generate_Tower_Enemy()
	{
		// CounterForTowerEnemy is never reset, so it counts towers across all waves. Spawn points
		// are picked with replacement, so two towers in one wave can share a point.
		if (CounterForTowerEnemy < get_Enemy_tower_Limit(array_index))
		{
			// Per-wave count for towers, rounded up and cut at the limit: 5 towers over 2 waves give
			// 3, then 2.
			for(int a=0;a<get_tower_Enemies_per_Wave(array_index) && CounterForTowerEnemy<towerEnemyLimit;a++)
			{
				CounterForTowerEnemy++;
				int randpoint = Random.Range(0, AvailablePositionsForTower.Length);
				Vector3 fin_pos = AvailablePositionsForTower[randpoint].position;
				Debug.Log(fin_pos);
				
				Instantiate(EnemyTower, fin_pos, Quaternion.identity);
			}


		}


	}



	int get_Enemy_patrol_Limit(int index)
	{
		return patrolEnemyLimit=GameData.Instance.Get_EnemyPatrolQuantity(index);
	}

	int get_patrol_Enemies_per_Wave(int index)
	{
		// This is ceiling division. For 7 patrols over 3 waves, (7 + 3 - 1) / 3 = 3, and the
		// counter cap in the loop gives waves of 3, 3, then 1.
		return patrolEnemy_perWave=(get_Enemy_patrol_Limit(array_index)+get_wave_Amount(array_index)-1)/get_wave_Amount(array_index);
	}	

	void Generate_Patrol_Enemy()
	{
		// Works the same way as the tower path: patrolEnemyLimit is refreshed by this check, and
		// the loop stops at the per-wave size or at the level quota, whichever comes first.
		if (CounterForpatrolEnemy < get_Enemy_patrol_Limit(array_index))
		{
			
			for(int a=0;a<get_patrol_Enemies_per_Wave(array_index) && CounterForpatrolEnemy<patrolEnemyLimit;a++)
			{	
				
				CounterForpatrolEnemy++;
				int randpoint = Random.Range(0, AvailablePositionsForPatrol.Length);
				Vector3 fin_pos = AvailablePositionsForPatrol[randpoint].position;
				Debug.Log(fin_pos);
				Instantiate(EnemyPatrol, fin_pos, Quaternion.identity);
			}
		}
	}


	int get_Enemy_parachute_Limit(int index)
	{
		return parachuteEnemyLimit=GameData.Instance.Get_EnemyParachuteQuantity(index);
	}

	int get_parachute_Enemies_per_Wave(int index)
	{
		// Rounds the per-wave parachute count up. For example, 4 parachutes over 3 waves gives (4
		// + 2) / 3 = 2 per wave, so the waves spawn 2, 2, then 0.
		return parachuteEnemy_perWave=(get_Enemy_parachute_Limit(array_index)+get_wave_Amount(array_index)-1)/get_wave_Amount(array_index);
	}	

	void Generate_Parachute_Enemy()
	{
		if (CounterForparachuteEnemy < get_Enemy_parachute_Limit(array_index))
		{
			// The cap on CounterForparachuteEnemy keeps the last rounded-up wave from spawning
			// more than the level quota.
			for(int a=0;a<get_parachute_Enemies_per_Wave(array_index) && CounterForparachuteEnemy<parachuteEnemyLimit;a++)
			{
				CounterForparachuteEnemy++;
				int randpoint = Random.Range(0, AvailablePositionsForParachute.Length);
				Vector3 fin_pos = AvailablePositionsForParachute[randpoint].position;
				Debug.Log(fin_pos);
				Instantiate(EnemyParachute, fin_pos, Quaternion.identity);
			}
		}
	}





	int get_Enemy_vehicle_Limit(int index)
	{
		return vehicleEnemyLimit=GameData.Instance.Get_EnemyVehicleQuantity(index);
	}

	int get_vehicle_Enemies_per_Wave(int index)
	{
		// Rounds the per-wave vehicle count up in the same way. A quota of 0 gives 0 per wave, and
		// the check in Generate_Vehicle_Enemy then skips spawning entirely.
		return vehicleEnemy_perWave=(get_Enemy_vehicle_Limit(array_index)+get_wave_Amount(array_index)-1)/get_wave_Amount(array_index);
	}	

	void Generate_Vehicle_Enemy()
	{
		if (CounterForvehicleEnemy < get_Enemy_vehicle_Limit(array_index))
		{
			for(int a=0;a<get_vehicle_Enemies_per_Wave(array_index) && CounterForvehicleEnemy<vehicleEnemyLimit;a++)
			{
				CounterForvehicleEnemy++;
				int randpoint = Random.Range(0, AvailablePositionsForVehicle.Length);
				Vector3 fin_pos = AvailablePositionsForVehicle[randpoint].position;
				Debug.Log(fin_pos);
				Instantiate(EnemyVehicle, fin_pos, Quaternion.identity);
			}
		}
	}






}
/// <summary>
/// Keeps at most one patrol enemy alive at a time. A new one is spawned whenever the current one is
/// destroyed, until the level's patrol quota has been spawned.
/// </summary>
public class EnemyGenerator : MonoBehaviour {

	public GameObject EnemyPatrol;
	public GameObject enemy;
	private int EnemiesLimit;
	/// <summary>
	/// Starts at 1, so counter &lt; EnemiesLimit + 1 allows exactly EnemiesLimit spawns. With a
	/// limit of 3, the counter goes 1 to 2 to 3 to 4, spawning three enemies.
	/// </summary>
	private int counter=1;
	private bool isenemyavailable=true;
	public Transform[] AvailablePoint;
	// Use this for initialization
	void Start () {
		EnemiesLimit =GameData.Instance.Get_EnemyPatrolQuantity(MenuUIManager.levelindex-1);



		GenerateEnemy();


	}
	
	// Update is called once per frame
	void Update () {
		 // A destroyed GameObject compares equal to null in Unity, so the next enemy appears in
		 // the frame after the previous one is removed.
		 if(isenemyavailable&&enemy==null)
		{
			GenerateEnemy();

	
	
			Debug.Log ("enemy is generated");
		}

	
	}
	public void GenerateEnemy()
	{
		

		if (counter<EnemiesLimit+1) {
			counter++;

			
	
			int r = Random.Range(0, AvailablePoint.Length);
			Vector3 fin_pos = AvailablePoint [r].position;
			enemy = Instantiate (EnemyPatrol, fin_pos, Quaternion.identity) as GameObject;
		}
		else{
			// Once the quota is spent, this flag stops Update from calling GenerateEnemy every
			// frame. With a limit of 0, this happens on the very first call and nothing spawns.
			isenemyavailable=false;
		}


	}
	
	
}
/// <summary>
/// Holds per-level tables set in the Inspector. Every array is indexed by level number minus 1, and
/// an index past an array's length throws.
/// </summary>
public class GameData : MonoBehaviour {

	public static GameData myInstance;

	/// <summary>
	/// Enemy counts per level for each type. GameController and the spawners read these through the
	/// Get_ methods below.
	/// </summary>
	public int[] Enemy_patrol;
	public int[] Enemy_parachute;
	public int[] Enemy_Vehicle;
	public int[] Enemy_Tower;
	public int []Total_Enemies_PerLevel;
	public int[] Waves;
	public int[] levelReward;
	public int[] Cumulative_LR;
	public int[] enemy_Min_fireRate_Per_Level;
	public int[] enemy_Max_fireRate_Per_Level;

	private int  levelindex;


	public static GameData Instance
	{
		get
		{
			if(myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(GameData)) as GameData;
			}
			return myInstance; 
		}
	}
	void Start () {
	
		// Converts the 1-based menu level into the 0-based index that the tables use.
		levelindex = MenuUIManager.levelindex -1;
		Debug.Log(levelindex);
		setEnemiesForLevel ();

	}

	void Update () {
	
	}

	void setEnemiesForLevel()
	{  
		Get_EnemyPatrolQuantity(levelindex);
		Get_EnemyParachuteQuantity (levelindex);
		Get_EnemyVehicleQuantity (levelindex);
		Get_EnemyTowerQuantity (levelindex);

	}


	///Set functions ///

	public void Set_EnemyPatrol(int index,int quantity)
	{
		// These setters change only the in-memory array and write nothing to PlayerPrefs.
		Enemy_patrol [index] = quantity;
	}

	public void  Set_EnemyParachute(int index,int quantity)
	{
		
		Enemy_parachute [index] = quantity;
	}

	public void  Set_EnemyVehicle(int index,int quantity)
	{
		
		Enemy_Vehicle [index] = quantity;
	}


	public void  Set_EnemyTower(int index, int quantity)
	{
		Enemy_Tower [index] = quantity;
	}


	/// Get functions ///

	public int Get_EnemyPatrolQuantity(int index)
	{
		return Enemy_patrol[index];
	}
	public int Get_EnemyParachuteQuantity(int index)
	{
		return Enemy_parachute[index];
	}
	public int Get_EnemyVehicleQuantity(int index)
	{
		return Enemy_Vehicle[index];
	}
	public int Get_EnemyTowerQuantity(int index)
	{
		return Enemy_Tower[index];
	}
	public int Get_EnemiesAmount(int index)
	{
		return Total_Enemies_PerLevel [index];
	}
	public int Get_EnemiesWave(int index)
	{
		return Waves [index];
	}
	public int Get_levelReward(int index)
	{
		return levelReward [index];
	}
	public int Get_CumulativeLR(int index)
	{
		return Cumulative_LR [index];
	}
	public int Get_minimum_fireRate_Accordingtolevel(int index)
	{
		return enemy_Min_fireRate_Per_Level [index];
	}
	public int Get_Maximum_fireRate_AccordingtoLevel(int index)
	{
		return enemy_Max_fireRate_Per_Level [index];
	}


}

/// <summary>
/// Works like EnemyGenerator but for parachute enemies: one live enemy at a time, up to the level's
/// parachute quota.
/// </summary>
public class GenerateParachuteEnemy : MonoBehaviour {
	
	public GameObject EnemyParachute;
	public Transform[] AvailablePoint;
	public GameObject enemy;
	private int EnemiesLimit;
	private int counter=1;


	void Start () {

		EnemiesLimit =GameData.Instance.Get_EnemyParachuteQuantity(MenuUIManager.levelindex-1);

		
		
		GenerateEnemy();
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isenemyavailable&&enemy==null)
		{
			GenerateEnemy();
			Debug.Log ("enemy is generated");
		}
		
		
	}
	private bool isenemyavailable=true;
	public void GenerateEnemy()
	{


		// The counter starts at 1, so this allows exactly EnemiesLimit spawns before
		// isenemyavailable is cleared.
		if (counter<EnemiesLimit+1) {
			counter++;

			int r = Random.Range(0, AvailablePoint.Length);
			Vector3 fin_pos = AvailablePoint [r].position;
			enemy = Instantiate (EnemyParachute, fin_pos, Quaternion.identity) as GameObject;

		}
		else{
			isenemyavailable=false;
		}
		
		
	}

}
/// <summary>
/// Respawns a tower enemy one second after the previous one is gone, up to the level's tower quota.
/// </summary>
public class GenerateTowerEnemy : MonoBehaviour {
	
	public GameObject EnemyTower;
	public Transform[] AvailablePositions;
	public GameObject enemy;
	private int EnemiesLimit;
	private int counter=1;
	
	
	void Start () {
		
		EnemiesLimit =GameData.Instance.Get_EnemyTowerQuantity(MenuUIManager.levelindex-1);
		

		GenerateEnemy();
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// Without the IsInvoking check, each frame spent waiting would queue another delayed call,
		// and several towers would spawn at once.
		if(isenemyrequired&&enemy==null&&!IsInvoking("GenerateEnemy"))
		{
			Invoke("GenerateEnemy",1);
		
									Debug.Log("enemy is generated");
		}
		
		
	}
	private bool isenemyrequired=true;
	public void GenerateEnemy()
	{
		if (counter<EnemiesLimit+1) {
			counter++;
			int r = Random.Range(0, AvailablePositions.Length);
			Vector3 fin_pos = AvailablePositions [r].position;
			Debug.Log(fin_pos);
			enemy = Instantiate (EnemyTower, fin_pos, Quaternion.identity) as GameObject;

			Debug.Log(" /////////////////generate enemy//////////////");
		}
		else{
			isenemyrequired=false;
		}
		
		
	}
	
}
/// <summary>
/// Respawns a vehicle enemy at once whenever the current one is gone, up to the level's vehicle
/// quota.
/// </summary>
public class GenerateVehicleEnemy : MonoBehaviour {

	public GameObject EnemyVehicle;
	public Transform[] InstantiatePoint;
	public GameObject enemy;
	private int EnemiesLimit;
	private int counter=1;
	// Use this for initialization
	void Start () {
		EnemiesLimit =GameData.Instance.Get_EnemyVehicleQuantity(MenuUIManager.levelindex-1); ;
		Debug.Log (EnemiesLimit);
		GenerateEnemy();
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isenemyrequired&&enemy==null)
		{
		
			GenerateEnemy();
	

			Debug.Log ("enemy is generated");
		}

			
	}
	private bool isenemyrequired=true;
	public void GenerateEnemy()
	{
		if (counter<EnemiesLimit+1) {
			counter++;
			int r = Random.Range(0, InstantiatePoint.Length);
				enemy = Instantiate (EnemyVehicle, InstantiatePoint [r].position, Quaternion.identity) as GameObject;
			Debug.Log(" /////////////////generate enemy//////////////");
		}
		else{
			isenemyrequired=false;
		}
		
		
	}

}
/// <summary>
/// Moves this object to the preset position that matches the player's randomly chosen spawn index.
/// </summary>
public class PlaceObjectAccordinToPlayerPos : MonoBehaviour {
	public Vector3[] position;
	private int Player_Pos_index;
	// Use this for initialization
	void Start () {
	
		// GameController picks this index in Awake, which runs before this Start, so the value is
		// already set.
		Player_Pos_index=GameController.Instance.asigned_Position;
		gameObject.transform.position =new Vector3(position[Player_Pos_index].x,position[Player_Pos_index].y,position[Player_Pos_index].z);
	}
	

}
public class WeponData : MonoBehaviour {

	public static WeponData myInstance;
	
	public static WeponData Instance
	{
		get
		{
			if(myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(WeponData)) as WeponData;
			}
			return myInstance; 
		}
	}

	void Start () {
		// PlayerPrefs.GetInt returns 0 for a key that does not exist, so this seeding runs only on
		// the first launch on a device.
		if(PlayerPrefs.GetInt("FirstTime")==0){
			PlayerPrefs.SetInt("FirstTime",1);
			set_Guns_Status();
		}
		
		Debug.Log("HealthPack : "+PlayerPrefs.GetInt("HealthPacks"));
		Debug.Log("SheildPacks : "+PlayerPrefs.GetInt("SheildPacks"));
		Debug.Log("Bullets : "+PlayerPrefs.GetInt("Bullets"));
		Debug.Log("Missiles : "+PlayerPrefs.GetInt("Missiles"));
	
	}
	private void set_Guns_Status()
	{   
		// Of the nine gun slots, only GunIndex0 starts as "Unlock", and the rest start as "Lock".
		string L="Lock";
		string U="Unlock";
		
		Set_Sniper_M24_Status(U);
		Set_Sniper_M24Semi_Status(L);
		Set_Lugar_Status(L);
		Set_MP44_Status(L);
		Set_Bren_Status(L);
		Set_PPSH_Status(L);
		Set_SMG_Status(L);
		Set_Sniper_Rifle_Status(L);
		Set_PenzerSchrek_Status(L);	
		

		// Starting values written once alongside the gun states: level index, two health packs,
		// ammo, clip size and 1000 coins.
		PlayerPrefs.SetInt("Level_Index",1);
		
		PlayerPrefs.SetInt("HealthPacks", 2);
		
		PlayerPrefs.SetInt("TotalAmo", 100);
		PlayerPrefs.SetInt("ClipAmount", 10);
		PlayerPrefs.SetInt("Coins",1000);








	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Set_Sniper_M24_Status(string Status)
	{
		// Each gun's status is stored under its own "GunIndexN" key. The matching getter below
		// reads the same key, so a setter and its getter must use the same N.
		PlayerPrefs.SetString("GunIndex0",Status);
	}
	public void Set_Sniper_M24Semi_Status(string Status)
	{
		PlayerPrefs.SetString("GunIndex1",Status);
	}
	public void Set_Lugar_Status(string Status)
	{
		PlayerPrefs.SetString("GunIndex2",Status);
	}
	public void Set_MP44_Status(string Status)
	{
		PlayerPrefs.SetString("GunIndex3",Status);
	}
	public void Set_Bren_Status(string Status)
	{
		PlayerPrefs.SetString("GunIndex4",Status);
	}
	public void Set_PPSH_Status(string Status)
	{
		PlayerPrefs.SetString("GunIndex5",Status);
	}
	public void Set_SMG_Status(string Status)
	{
		PlayerPrefs.SetString("GunIndex6",Status);
	}
	public void Set_Sniper_Rifle_Status(string Status)
	{
		PlayerPrefs.SetString("GunIndex7",Status);
	}
	public void Set_PenzerSchrek_Status(string Status)
	{
		PlayerPrefs.SetString("GunIndex8",Status);
	}

	public string Get_SniperM24_Status()
	{
		return PlayerPrefs.GetString("GunIndex0");
	}
	public string Get_Sniper_M24Semi_Status()
	{
		return PlayerPrefs.GetString("GunIndex1");
	}
	public string Get_Lugar_Status()
	{
		return PlayerPrefs.GetString("GunIndex2");
	}
	public string Get_MP44_Status()
	{
		return PlayerPrefs.GetString("GunIndex3");
	}
	public string Get_Bren_Status()
	{
		return PlayerPrefs.GetString("GunIndex4");
	}
	public string Get_PPSH_Status()
	{
		return PlayerPrefs.GetString("GunIndex5");
	}
	public string Get_SMG_Status()
	{
		return PlayerPrefs.GetString("GunIndex6");
	}
	public string Get_SniperRifle_Status()
	{
		return PlayerPrefs.GetString("GunIndex7");
	}
	public string Get_PenzerSchrek_Status()
	{
		return PlayerPrefs.GetString("GunIndex8");
	}






}
public class HealthManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnCollisionEnter(Collision col){
		// Only the two bullet tags change health, and each calls its own reduction method on
		// UiController. Collisions with any other tag are ignored.
		if(col.gameObject.tag=="SimpleBullet"){
			
			Debug.Log("player is injured by simple bullet");
			UiController.Instance.HealthReduceBySimpleBullet();
			
		}else if(col.gameObject.tag=="AverageBullet")
		{
			Debug.Log("player is injured by average bullet");
			UiController.Instance.HealthReduceByAvgBullet();
		}
	}
}
