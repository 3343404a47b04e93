using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.Collections.Generic;

public class Game : MScene {
	
	private static Game _instance;
	private bool FindingCure = false;
	public BoxCollider2D[] SpawnAreas;         //2d areas to spawn bonus popups
	public GameObject[] Bases;                 //virus base objects
	public Transform[] Fillers;                //healt bars of virus systems
	public GameObject healthFiller;            //cure progress bar
	public GameObject NewsPopup;               //newspaper object
	public GameObject BonusPopup;              //bonus popup object
	//menu
	public GameObject VirusMenu;               //main menu object
	public GameObject SystemMenu;              //virus systems view menu
	public GameObject SymptomsMenu;            //virus symptoms view menu
	public GameObject MainScreen;              //game field
	public GameObject Pause;                   //pause menu
	public GameObject HelpPopup;               //help tooltip menu
	public Panel[] Panels;                     //virus system base panels
	public MButton[] VirusSystemBtn;           //virus systems view buttons
	public MLabel[] DNALabels;                 //bio points labels
	public MLabel DaysLabel;                   //days left label
	public MLabel LabelCost;                   //cost of studying upgrade
	public MLabel Description;                 //description of symptoms
	public MLabel UpgradeType;                 //name of upgrade
	public MLabel TickerLabel;                 //news ticker label
	public MLabel LabelNews;                   //text of news popup
	public MLabel NewsHeader;                  //header of news window
	public MButton VirusBtn;                   //open virus informaion button
	public MButton PlayBtn;                    //resume game button
	public MButton MenuBtn;                    //back to menu button
	public MButton PauseBtn;                   //pause button
	public MButton SystemBtn;                  //virus systems tab button
	public MButton SymptomsBtn;                //symptoms tab button
	public MButton VirusBackBtn;               // back to game button
	public MButton Evolve;                     // learn btn
	public MButton CloseNews;                  // close news btn
	public MButton HelpBtn;                    // hepl btn
	public MButton closeHelp;                  // close help btn
	public Sprite[] levels;                    // levels sprites
	public Sprite[] newsIcons;                 // news icons on news popup
	public Sprite panelActive;                 // active state of virus base button
	public Sprite panelInActive;               // inactive state of virus base button
	public Sprite ActiveTab;                   // active state of view button
	public Sprite InActiveTab;                 // inactive state of view button
	public Sprite ActiveTabVirus;              // active state of symptom view button
	public Sprite InActiveTabVirus;            // inactive state of symptom view button
	public SpriteRenderer NewsIcon;            // icon on news popup
	
	
	/** список доступных и способностей */
	public List<AbilityHolder> abilityList;  
	
    public int[] UpgradeCost = { 7, 7, 7, 7, 7, 7, 7, 7, 10, 9, 8, 10 }; /** изначальная цена улучшения каждой из 8ми симптомов + 4 дополнительные */ 
	public float[] SystemHealth = { 1, 1, 1, 1, 1, 1, 1, 1 };            /** здоровье каждой системы */
	public float[] SystemDyingValue = new float[8];                      /** скорость убывания здоровья системы */
	
	/** хранит номера панелей которым нужна помощь (на которых мигают фоны) */
	private List<int> panelNumbers;  
	
	private string sceneMenu = "Menu";                                   /** имя сцены меню */
	private int activeButtonID = -1;                                     /** id активной кнопки*/
	private int day;                                                     /** количество дней на охват инфекцией */
	public event BonusEvent BonusCreated;
	public event BonusEvent BonusRemoved;
	public event EmptyEvent OnBackDiseaseClicked;
	
	public static Game instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<Game>();
			}
			return _instance;
		}
	}
	
	private int HelpCount;  // сколько советов уже показано
	
	//health of the cure
	// using cure setter changes container size
	private float _cure;
	public float cure
	{
		get { return _cure;}
		// The bar is scaled on X only, so the cure value doubles as the fill fraction; values
		// above 1 draw past the full bar.
		set { _cure = value; healthFiller.transform.localScale = new Vector3(_cure,1,1);}
	}
	
	/** возвращает и задает BIO points кандидата, при этом обновляет все лейблы очков */
	public static int Dna 
	{
		get {return StaticData.dnaPoints;}
		// The value is kept in StaticData, so it outlives this scene; every label listed in
		// DNALabels is rewritten on each assignment.
		set {StaticData.dnaPoints = value;
			foreach(MLabel lab in instance.DNALabels) lab.text = value.ToString();
		}
	}
	
	private float spawnTime // время между открытиями окон с бонусами
	{
		get {return StaticData.timeBonusPopupsSpawn;}
		set {StaticData.timeBonusPopupsSpawn = value;}
	}
	private float SpawnTime;
	private float SpawnTimeTutorial;
	private float DiagnosisSpeed = 1;
	public Tutorial tutorial;
	private float SystemDyingSpeed;
	private float Difficult;
	private string Patient;
	
	public void Start(){
		// Health is reset here because the inspector may hold other values; 1 is full health and 0
		// is an overcome system.
		SystemHealth = new Single[] {1.0f,1.0f,1.0f,1.0f,1.0f,1.0f,1.0f,1.0f};
		SystemDyingSpeed = 5;
		// The difficulty is cast to int before it becomes a float, so any fractional part is
		// dropped; it divides several upgrade effects, so it must not be zero.
		Difficult = (int)StaticData.difficult;
		Patient = StaticData.Patient;
		activeButtonID = -1; // обнуляем выбор (нет активной)
		DiagnosisSpeed = 1;
		Dna = 0; // обнуляем очки
		
		
		Time.timeScale = 1; // resume time
		panelNumbers = new List<int>();
		StartAllCoroutines();
      
        /* if tutorial is not passed yet */
		if (!StaticData.isTutorialPassed){
			print ("start tutorial");
	   }
		// The tutorial is started whether or not it has been passed; the check above only prints.
		tutorial.StartTutorial();
	}
	
	// button clicked
	public void abilityClick(int id){
		disableAllButtons();
		activeButtonID = id;
		checkEvolveEnabled();
        // show description, highlight selected button, set cost and name

        Description.text = abilityList[id].isMaxLevel() ? StaticData.DescriptionsTexts[id*5 + abilityList[id].getMaxLevel()-1] : StaticData.DescriptionsTexts[id*5 + abilityList[id].abilityLevel];

        abilityList[id].getButton().renderer.material.color = Color.white;
        LabelCost.text = abilityList[id].isMaxLevel() ? string.Empty : abilityList[id].getCurrentCostOfAbilty().ToString() + " BIO points";
        UpgradeType.text = StaticData.VirusSystemNames[id];
        
	}
    
    /** включает кнопку "учить" если очков достаточно, иначе делает виджет кнопки серым */
    void checkEvolveEnabled(){
        print(activeButtonID);
        // A maxed ability stays disabled even when the player can afford it, since no further
        // level exists.
        if(abilityList[activeButtonID].getCurrentCostOfAbilty() > Dna || abilityList[activeButtonID].isMaxLevel()){
             Evolve.enable = false;
             Evolve.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        } else {
            Evolve.enable = true;
            Evolve.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }
	
	protected override void InitGui ()
    {
        base.InitGui ();
		StaticData.Start();
		abilityList = new List<AbilityHolder>();
		
		for(int i=0;i<VirusSystemBtn.Length; i++){ // создаем для каждой кнопки (симптома системы) соответствующий класс и добавляем в список
			// The first eight buttons are body system symptoms and the rest are study upgrades;
			// UpgradeCost must have at least as many entries as there are buttons.
			abilityList.Add(new AbilityHolder(i, VirusSystemBtn[i], UpgradeCost[i], i < 8 ? AbilityType.VIRUS : AbilityType.STUDY));
		}

        // Each panel reports its own index, which OnPanelsClicked uses to pick the matching base.
        for (int i = 0; i < Panels.Count(); i++)
        {
            Panels[i].OnTaped += new PanelEvent(OnPanelsClicked);
        }
        /* on view button clicked */

        VirusSystemBtn[0].onClick += a => { abilityClick(0); };
        VirusSystemBtn[1].onClick += a => { abilityClick(1); };
        VirusSystemBtn[2].onClick += a => { abilityClick(2); };
        VirusSystemBtn[3].onClick += a => { abilityClick(3); };
        VirusSystemBtn[4].onClick += a => { abilityClick(4); };
        VirusSystemBtn[5].onClick += a => { abilityClick(5); };
        VirusSystemBtn[6].onClick += a => { abilityClick(6); };
        VirusSystemBtn[7].onClick += a => { abilityClick(7); };
        VirusSystemBtn[8].onClick += a => { abilityClick(8); };
        VirusSystemBtn[9].onClick += a => { abilityClick(9); };
        VirusSystemBtn[10].onClick += a => { abilityClick(10); };
        VirusSystemBtn[11].onClick += a => { abilityClick(11); };

        // The back action pushes a second action that undoes the pause, so the next back press
        // resumes the game instead of pausing again.
        BackButton.AddAction(delegate
        {
            BackButton.AddAction(delegate
            {
                BackButton.RemoveAction();
                Pause.SetActive(false);
                Time.timeScale = 1;
                tutorial.resumeTutorial();
            });


            tutorial.stopTutorial();
            Pause.SetActive(true);
            Time.timeScale = 0f;
        });


        SystemBtn.onClick += delegate //on onClick pressed
        {
            disableAllButtons(); //gray out all buttons
            Evolve.enable = false; //disable learn button
            Evolve.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f); //ser color

            UpgradeType.text = "Select symptom trait"; // set label text
            LabelCost.text = string.Empty; // set labels cost text empy
            Description.text = string.Empty; // set description empty
            SystemBtn.GetComponent<SpriteRenderer>().sprite = ActiveTabVirus; // set button active sprite
            SymptomsBtn.GetComponent<SpriteRenderer>().sprite = InActiveTabVirus; // set button inactive sprite 
            activeButtonID = -1; // не активная кнопка-симптом
            SystemMenu.SetActive(true);  // activate menu
            SymptomsMenu.SetActive(false); // deactivate menu (second one)
        };
        SymptomsBtn.onClick += delegate
        {
            disableAllButtons();
            Evolve.enable = false;
            Evolve.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);

            UpgradeType.text = "Select symptom trait";
            LabelCost.text = string.Empty;
            Description.text = string.Empty;
            SystemBtn.GetComponent<SpriteRenderer>().sprite = InActiveTabVirus;
            SymptomsBtn.GetComponent<SpriteRenderer>().sprite = ActiveTabVirus;
            activeButtonID = -1;
            SystemMenu.SetActive(false);
            SymptomsMenu.SetActive(true);
        };

        /* on virus button clicked */
        VirusBtn.onDown += delegate  
        {
			getSound("DownSnd").play();
		};
		VirusBtn.onClick += delegate {
            // Time is stopped while the menu is open; the back action restores time and the main
            // screen the same way VirusBackBtn does.
            BackButton.AddAction(delegate
            {
                BackButton.RemoveAction();
                Time.timeScale = 1;
                VirusMenu.SetActive(false);
                MainScreen.SetActive(true);
                RestartBlink();
                // OnBackDiseaseClicked is called without a null check, so at least one subscriber
                // must be attached before the menu is closed.
                OnBackDiseaseClicked();
            });
            disableAllButtons();
            Time.timeScale = 0;
            Evolve.enable = false;
            Evolve.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);

            UpgradeType.text = "Select symptom trait";
            LabelCost.text = string.Empty;
            Description.text = string.Empty;
            SystemBtn.GetComponent<SpriteRenderer>().sprite = ActiveTabVirus;
            SymptomsBtn.GetComponent<SpriteRenderer>().sprite = InActiveTabVirus;
            activeButtonID = -1;
            VirusMenu.SetActive(true); // active menu
            SystemMenu.SetActive(true);
            SymptomsMenu.SetActive(false);
            MainScreen.SetActive(false);
		};
		VirusBackBtn.onDown += delegate  // press sound
            {
            getSound("DownSnd").play();
		};
		VirusBackBtn.onClick += delegate  // back to game field, deaktivate menu
            {
            BackButton.RemoveAction();
            Time.timeScale = 1;
            VirusMenu.SetActive(false); //deactivate menu
            MainScreen.SetActive(true); //activate main screen
                RestartBlink();
                OnBackDiseaseClicked();
		};

        MenuBtn.onDown += delegate
        {
			getSound("DownSnd").play();
		};
        MenuBtn.onClick += delegate //click on menu btn
        {
            Time.timeScale = 1;
			StaticData.saveAndClear();
            StartCoroutine(changeLevel(sceneMenu));
		};
        PauseBtn.onDown += delegate
        {
            getSound("DownSnd").play();
		};
        PauseBtn.onClick += delegate //click on pause btn
        {
            BackButton.AddAction(delegate { BackButton.RemoveAction(); Pause.SetActive(false); Time.timeScale = 1; tutorial.resumeTutorial(); });
            
            tutorial.stopTutorial();
            Pause.SetActive(true); // activate pause panel
            Time.timeScale = 0f; // stop time
		};
        PlayBtn.onDown += delegate //on play btn pressed
        {
			getSound("DownSnd").play();
		};
        PlayBtn.onClick += delegate //when clicked 
        {
            BackButton.RemoveAction();
            Pause.SetActive(false); // hide pause panel
            Time.timeScale = 1; //start time again
            tutorial.resumeTutorial(); // resume tutorial
		};
        Evolve.onDown += delegate // when evolve button on main menu clicked
        {
			getSound("DownSnd").play();
		};
        Evolve.onClick += delegate
        {
            // activeButtonID must not be -1 here; Evolve is only enabled after a symptom is
            // chosen.
            AbilityHolder holder = abilityList[activeButtonID]; // получает экземпляр класса способности, выбранной по нажатию на одну из кнопок симптомов
            // The cost is read before evolveAbility and levelUp, so the player pays the price of
            // the current level.
            Dna -= holder.getCurrentCostOfAbilty(); // понижает кол-во ДНК с вычетом цены способности
            holder.evolveAbility(); // вызывает метод evolveAbility() у выбранной способности (класса AbilityHolder)
            holder.levelUp(); // вызывает метод levelUp() у выбранной способности (класса AbilityHolder), который повышает ее уровень(?)
            LabelCost.text = string.Empty; // очищает лэйбл
		    getSound("grunt"+UnityEngine.Random.Range(1,16)).play();   // воспроизводит случайный звук
            // Raising the per-tick drain by 0.01 at difficulty 1 takes a fresh system from 1 to 0
            // in about 100 ticks once no other drain applies.
            if (activeButtonID < 8) SystemDyingValue[activeButtonID] += 0.01f/Difficult; // если симптом лежит в диапазоне от 1 до 8, 
                                                                                         //то повышает скорость убывания здоровья этой системы на 0.01*
            else if (activeButtonID == 8) SystemDyingSpeed += 0.001f/Difficult; // в случае номера симптома 9, @SystemDyingSpeed прибавляется 0.001*
            else if (activeButtonID == 9) DiagnosisSpeed *= 0.8f/Difficult; // если выбран 10-й симптома - умножение на 0.8*
            else if (activeButtonID == 10) spawnTime -= 1 / Difficult; // если 11 - вычитание 1*
            else if (activeButtonID == 11)
            {
                SystemDyingSpeed += 0.001f / Difficult;               // если 12 - 0.001*
            } 
            // * все эти значения поделены на коэффициент сложности
            checkEvolveEnabled(); // метод определяет нужно ли включать виджет кнопки "учить" или он должен стать серым в данный момент
		};
		CloseNews.onDown += delegate // news popup
        {
            getSound("DownSnd").play();
		};
		CloseNews.onClick += delegate
        {
            BackButton.RemoveAction();
            NewsPopup.SetActive(false); // hide news popup
            Time.timeScale = 1; // start time
		};
		HelpBtn.onClick += delegate // open help and pause
        {
            BackButton.AddAction(delegate
            {
                BackButton.RemoveAction();
                Time.timeScale = 1;
                HelpPopup.SetActive(false);
            });
            Time.timeScale = 0;
            HelpPopup.SetActive(true);
		};
		HelpBtn.onDown += delegate
        {
            getSound("DownSnd").play();
		};
        closeHelp.onClick += delegate
        {
            BackButton.RemoveAction();
            Time.timeScale = 1;
            HelpPopup.SetActive(false);
		};
		closeHelp.onDown += delegate
        {
            getSound("DownSnd").play();
		};
    }

    private void OnPanelsClicked(int panelID)
    {
        // Clicking the open base closes it; clicking a closed one closes all others first so only
        // one base is shown.
        if (!Bases[panelID].activeSelf)
        {
            HideAllBases();
			Panels[panelID].BecomeActive();
            Bases[panelID].SetActive(true);
        }
        else
            HideAllBases();
    }
    
	
    /** запускает всех корутины */
    private void StartAllCoroutines(){	
		StartCoroutine ("NewsPop",new object[1] ); //advice popup
        StartCoroutine(OneDay()); // 1 day coroutine
        StartCoroutine(SpawnPopup()); // bonus popups
        StartCoroutine(VirusActivity()); // virus activity
	}
    
	private void HideAllBases() {
		for(int i = 0; i < Bases.Length;i++ ){
            if (Bases[i].activeSelf)
            {
                Bases[i].SetActive(false);
				Panels[i].GetComponent<SpriteRenderer>().sprite = InActiveTab;
            }
		}
	}
	
    /** окрашивает все кнопки для изучения в серый цвет */
	private void disableAllButtons(){
		foreach(AbilityHolder holder in abilityList){
			holder.getButton().renderer.material.color = Color.gray;
		}
	}
	
    /** возвращает панели которым нужна помощь */
	public List<int> getListOfPanels(){
		 return panelNumbers;
	}
	
    /** создает новый popup бонуса в случайной точке области спавна */
	public void createBonusPopup(int number) {
		GameObject go = (GameObject)Instantiate(BonusPopup);
		BonusPopup popup = go.GetComponent<BonusPopup>();
		popup.baseID = number;
		// Parenting first lets the random local position below place the popup within the collider
		// box, centred on the area, at z -1 so it draws in front.
		popup.transform.parent = SpawnAreas[number].transform;
		popup.transform.position = SpawnAreas[number].transform.position;
		popup.transform.localPosition = new Vector3(UnityEngine.Random.Range(-SpawnAreas[number].size.x / 2, SpawnAreas[number].size.x / 2),
		                                            UnityEngine.Random.Range(-SpawnAreas[number].size.y / 2, SpawnAreas[number].size.y / 2),-1);
        // The same area index can be added more than once if several bonuses appear there.
        panelNumbers.Add(number);
        RestartBlink();
        popup.BonusRemoved += removeBonus;
        if(BonusCreated!=null) BonusCreated(popup);

	}
	
	public void removeBonus(BonusPopup popup){
        if (BonusRemoved != null) BonusRemoved(popup);
		popup.BonusRemoved -= removeBonus;
	}
	private void setPanelsInActive(){
		foreach(Panel panel in Panels){
			panel.BecomeInActive();
		}
	}

    
    private void RestartBlink(){
        if (panelNumbers.Count != 0)
        {
            // All blinking stops before any starts again, so panels that were blinking restart in
            // step.
            for (int k = 0; k < panelNumbers.Count; k++)
            {
				Panels[panelNumbers[k]].StopBlink();
			}
			for (int i = 0; i < panelNumbers.Count; i++)
			{
				Panels[panelNumbers[i]].StartBlink();
            }
        }
    }
	
	/** main virus coroutine */
	IEnumerator VirusActivity(){
        
		// These flags ensure each system counts toward victory only once, even though it stays at
		// zero on later ticks.
		bool[] SystemHealthy = { true, true, true, true, true, true, true, true }; // bool health array (set all to true)
		
        int systemsOvercome = 0;                                                   // count of systems overcome
		while (true){
			for(int i = 0; i < SystemHealth.Length; i++){                          // for every systems
				SystemHealth[i] -= SystemDyingValue[i];                            // get systemhealth and decrease in SystemDyingValue
				if(SystemHealth[i] < 0){                                           // if health less then 0
                    if (SystemHealthy[i])                                          // if it is a first time
                        {
					    SystemHealthy[i] = false;                                  //SystemHealthy = false
					    systemsOvercome++;                                         // one more system overcome
					    // Victory needs all eight systems overcome; the loop assumes eight entries
					    // in SystemHealth, SystemDyingValue, Fillers and Panels.
					    if(systemsOvercome == 8) StartCoroutine(Victory());        // if systemsOvercome == 8 - game over
                        }                          

                    SystemHealth[i] = 0;                                           // system health = 0 
				} else if(SystemHealth[i] < 0.3 * Difficult * DiagnosisSpeed || day > 24/Difficult){ // health less then 0.3*difficult*diagnosis speed or day > 24/difficult
					// The flag keeps the cure coroutine from being started again on later ticks.
					if(!FindingCure){                                                                // if cure is not started yet
				        StartCoroutine(CureProgress());                                              // start coroutine
                        FindingCure = true;                                                          // cure is started
                    }
				}
                Fillers[i].localScale = new Vector3(SystemHealth[i],1,1);                            // decrease current fillers length to SystemHealh value
                if (SystemHealth[i] == 0) Panels[i].killRecolor();                                   // if health is 0 - turns panel to red
			}
			// SystemDyingSpeed is the tick interval in seconds, so adding to it slows system
			// drain.
			yield return new WaitForSeconds(SystemDyingSpeed);                                       // waits
		}
	}
	
    /** coroutine end game */
	IEnumerator Defeat(){
        // Stopping every coroutine halts the cure, the day counter and spawns so no second ending
        // can start.
        StopAllCoroutines();                                                                         // stops all coroutines                                                               
        ShowNews("You lose.\nClose this window to start new game.", "Defeat", 1);                    // shows defeat news
		StaticData.saveAndClear();                                                                   // saves current results (bio points)
        CloseNews.onClick += a => { StartCoroutine(changeLevel(sceneMenu)); };                       // if clik - changing scene to main menu
        yield return new WaitForSeconds(60);                                                         // wait for a minute
        StartCoroutine(changeLevel(sceneMenu));                                                      // start change level
	}
	
    /** coroutine end game */
    IEnumerator Victory(){
        StopAllCoroutines();
        ShowNews("You won!\nClose this window to start new game.", "Victory", 1);
		StaticData.saveAndClear();
        CloseNews.onClick += a => { StartCoroutine(changeLevel(sceneMenu)); };
        yield return new WaitForSeconds(30);
        StartCoroutine(changeLevel(sceneMenu));	
	}
	
    /** coroutine that counts a day and changes DaysLabel text */
    private IEnumerator OneDay()
    { 
        day = 0;
		for(;;){ // infinite cycle
			day++;
			DaysLabel.text = day.ToString();
			// One game day lasts 2.5 seconds of scaled time, so pauses stop the day count.
			yield return new WaitForSeconds(2.5f);
		
		}
	}
    /** coroutine that counts cur progress */
	private IEnumerator CureProgress(){
        ShowNews( StaticData.NewsesCure[0].textAdvice, "Cure progress", 2);
        while (cure < 1) // if cure is not found
        {
            // At difficulty 1 and speed 1 the cure gains 0.002 every 1.5 s, taking 500 steps,
            // about 750 seconds, to complete.
            cure += 0.002f * Difficult * DiagnosisSpeed; // cur progress is increasing
            yield return new WaitForSeconds(1.5f); // try again
        }
        StartCoroutine(Defeat()); // cure is found - defeat
	}
	
    /** show news popup window */
    void ShowNews(string text, string header, int type)
    {
        // Stopping by name cancels the pending random news so this message replaces it.
        StopCoroutine("NewsPop");
        StartCoroutine("NewsPop", new object[]{ text, header, type});
        NewsPopup.SetActive(true);
        BackButton.AddAction(delegate { BackButton.RemoveAction(); NewsPopup.SetActive(false); Time.timeScale = 1; });
    }
	
    /** coroutine that spawns bonus popups */
	private IEnumerator SpawnPopup(){
		for(;;){
			yield return new WaitForSeconds(spawnTime);
			// Range with two ints excludes the upper bound, so this always yields 0 and the check
			// always passes.
			if(UnityEngine.Random.Range(0,1) < 0.5f) {
				getSound("CellBorn").play();
				int number = UnityEngine.Random.Range(0, SpawnAreas.Length);
				createBonusPopup(number);
			}
		}
	}
	
    /** coroutine that blinks panels which need help */
	private IEnumerator PanelBlinking(){
		bool metka = false;
		for(;;) {
			if (panelNumbers.Count != 0)
			{
				for (int i = 0; i < panelNumbers.Count; i++)
				{
					int number = panelNumbers[i];
					if (!metka)
					{
						Panels[number].gameObject.GetComponent<SpriteRenderer>().sprite = panelActive;

					}
					else
					{
						Panels[number].gameObject.GetComponent<SpriteRenderer>().sprite = panelInActive;
					}
				}

				yield return new WaitForSeconds(0.3f);
				metka = !metka;
			}
			yield return new WaitForFixedUpdate();
		}
	}
	
    /** shows news popup */
    private IEnumerator NewsPop(object[] parameters)
    {
        // A one-element array with a null first entry asks for a random tip or news item rather
        // than a given text.
        if(parameters[0] == null) // if all parameters empty (show random)
        {
            float chance = UnityEngine.Random.Range(0f, 1f);
            // Tips are shown in order and each only once; once they run out, only patient news is
            // shown.
            if (HelpCount < StaticData.Advices.Length && chance < 0.7f) // show next tip while tips remain (70% chance)
            {
                print(HelpCount);
                LabelNews.text = StaticData.Advices[HelpCount++].textAdvice;
                NewsIcon.sprite = newsIcons[0];
                NewsHeader.text = "Game tip";
            }
            else
            {
                LabelNews.text = StaticData.Newses[UnityEngine.Random.Range(0, StaticData.Newses.Length)].textAdvice;
                NewsIcon.sprite = newsIcons[1];
                NewsHeader.text = Patient + "'s activity";
            }
        }
        else // if not empty
        {
            
                LabelNews.text = Hyphenation.WordWrap((string)parameters[0],25); // hyphenates a text and set up
                NewsIcon.sprite = newsIcons[(int)parameters[2]];
                NewsHeader.text = (string)parameters[1];
                // A given message pauses the game at once, while a random one only appears after
                // the wait below.
                Time.timeScale = 0;
            }
        // The 30 second wait uses scaled time, so it does not elapse while the game is paused.
        yield return new WaitForSeconds(30);
			NewsPopup.gameObject.SetActive(true);
            BackButton.AddAction(delegate
            {
                BackButton.RemoveAction();
                NewsPopup.SetActive(false);
                Time.timeScale = 1;
            });
            Time.timeScale = 0;
            // Each news popup schedules the next random one, forming an endless chain.
            StartCoroutine("NewsPop", new object[1]);                                     // start corutine usual news
  
    }
	//news
    private IEnumerator newsIEnumerator()
    {
        for (; ; )
        {
            TickerLabel.transform.position -= new Vector3(0.025f, 0, 0);
            yield return new WaitForSeconds(0.0001f);
        }
    }
    private IEnumerator Ticker(string text=null)
    {
        int count = 0;
        StartCoroutine(newsIEnumerator());
        
        for (; ; )
        {
            TickerLabel.transform.position = new Vector3(6.5f,7.1f,0);
            TickerLabel.text = text;
            count++;
			yield return new WaitForSeconds(25);
            
            

        }
    }
    /** plays some gamesounds on sceen */
	private IEnumerator GameSound(){
		for(;;) {
			getSound("Snd"+UnityEngine.Random.Range(1,12)).play();
			yield return new WaitForSeconds(20);
		}
	}
	
    /** change scene (main menu)*/
    private IEnumerator changeLevel(string sceneName)
    {
		float fadeTime = GetComponent<Fade> ().beginFade (1);
        // The extra half of the fade time lets the fade finish before the scene changes.
        yield return new WaitForSeconds(fadeTime * 1.5f);
        Application.LoadLevel(sceneName);
    }
	
    /** pause when application focus changes */
    void OnApplicationFocus(bool focusStatus)
    {
        // Losing the focus pauses as the pause button does, leaving the player to resume;
        // regaining it, or losing it while paused, changes nothing.
        if (focusStatus || Pause.activeSelf) return;
        PauseBtn.onClick(PauseBtn);
	}
}
