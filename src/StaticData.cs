/*
 * Holds the game's shared static state and its fixed text tables: UI and tutorial flags, popup
 * tuning, DNA points, and arrays of news, advice and per-system level texts. Init loads two button
 * sprites into Images, then resets step and dnaPoints and reads the tutorial flag from
 * PlayerPrefs, and whether the saved key exists picks the popup timing. Start is a separate call
 * that flattens the twelve per-system description and news arrays into 60-slot tables indexed by
 * system*5+level, so those tables hold nulls until Start runs. saveAndClear deletes the tutorial
 * key and then writes it again.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Every member of the class itself is static or const, so all callers read and write one shared
/// copy of this state; only the nested Advice struct has instance fields.
/// </summary>
public class StaticData {

    public static bool selecting=false;
    public static int now_type = 1;
    public static bool tutor_active = false;

    //how much DNA will show
    public static int count_show_DNA = 7;

    public static bool now_show_DNA = true;

    public static bool ability_has_been_bought = false;

    public static bool ability_showing = false;

    /// <summary>
    /// A const is a compile-time value, so code compiled against this class embeds 7 directly
    /// rather than reading a field at run time.
    /// </summary>
    public const int minAbilityCost = 7;

    public static bool isTutorialShow = false;

    /// <summary>
    /// PlayerPrefs key for the tutorial flag. In Load, whether this key exists, not the value
    /// stored under it, decides which popup tuning is used.
    /// </summary>
    private static string tutorialKey = "TutorialPass";

    /// <summary>
    /// Has no initializer, so it is false until Load sets it. Save writes it as "True" or "False",
    /// which is the form Load parses back.
    /// </summary>
    public static bool isTutorialPassed;

    /// <summary>
    /// Like isAbilityShow below, it has no initializer and starts as false, the default for a
    /// static bool.
    /// </summary>
    public static bool isDNAShow;
    public static bool isAbilityShow;

    /// <summary>
    /// loadDefault sets this to StepTutor.Show_bodyPart on every Init, so the saved tutorial flag
    /// never restores a mid-tutorial step.
    /// </summary>
    public static StepTutor step;

    /// <summary>
    /// These four popup values are set only by Load: with the saved key present they are 4, 5, 2
    /// and 5, without it 7, 10, 1 and 1.
    /// </summary>
    public static float timeBonusPopupsSpawn;

    public static float timeToLiveBonusPopups;
    public static int minPopupDnaPoints;
    public static int maxPopupDnaPoints;

    /// <summary>
    /// loadDefault sets this to 0 on every Init; nothing in this class saves it.
    /// </summary>
    public static int dnaPoints;

    /// <summary>
    /// Starts at Level.EASY; only Settings changes it, so the choice outlives Init.
    /// </summary>
    public static Level difficult = Level.EASY;

    /// <summary>
    /// Static field initializers run in textual order, so this must stay above the arrays that
    /// concatenate it. Declared below them, it would still be null when they are built, and C#
    /// string concatenation treats null as empty, so those texts would lose the name. The texts are
    /// built once, so changing Patient later does not change them.
    /// </summary>
    public static string Patient = "Patient";

    /// <summary>
    /// A value type: copying an element out of an array into a local gives an independent copy, so
    /// changes must be written through the array element itself to stick.
    /// </summary>
    public struct Advice
    {
        public int id;
        public string textAdvice;
    };

    /// <summary>
    /// Each text is built once during type initialization from Patient and passed through
    /// Hyphenation.WordWrap with 25. No entry sets id, so every id here is 0.
    /// </summary>
    public static Advice[] NewsesCure = new Advice[] {
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" is worried about his health. He is going to a doctor tomorrow.", 25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" is now taking pills to fix his illnesses.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" is afraid of doctors and stopped taking any medicine.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" is now taking placebo which won’t fix him.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" is now taking poison instead of pills. His health’s becoming worse.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+"’s curing stopped because of the doctors’ strikes.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+"’s curing is going well. His health’s becoming better.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" will be fixed within one week.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" started using alternative medicine.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap("Alternative medicine is working. "+Patient+"’s health’s becoming better.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" took wrong pills because of the doctors’ strike. His health became worse.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" found a really great clinic. He’s almost healthy now.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" has no money to pay his doctor. His curing stopped.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" is crying because he is dying.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap("Who believes in alternative medicine? "+Patient+" health became even worse.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" feels a little better now, but he still need long therapy regimen.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" found a small, but nice clinic. Because of doctors’ professionality he’ll be cured soon.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" bought a very expensive cure.  He’s almost fixed now.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" prays to God, but this “curing” is ineffective.", 25)},
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" hope only for a miracle.  Medicine is forceless.", 25)}
    };

    /// <summary>
    /// Built the same way as NewsesCure, with Patient prepended and 25 passed to WordWrap; every id
    /// is left at 0.
    /// </summary>
    public static Advice[] Newses = new Advice[] {
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" is seeing a friend tonight.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" has made an appointment for a check-up.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" had a fight with his wife.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" went out with his friends.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" got fired from his job.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" is seeing his psychiatrist.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" got a job interview.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" got a new job.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" got transferred to a new department.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" had a business trip.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" met a new woman.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" got a promotion.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" got divorced.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" quitted his job.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" went to college reunion.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" got his degree.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" had a baby.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" was cheated on.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" finished his thesis.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" won an international award.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" was in the news.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" had a car accident.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" was accused of gambling.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" hired an advocate.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" was released.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+"'s son went to school.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" bought a new car.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" went abroad for vacation.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" was stung by a jellyfish.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" stayed in the hospital for a week.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" went back to work.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" got transferred to another country.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" bought an apartment.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" got married.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" visited his parents.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" met his childhood friends.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" started his own business.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+"'s business went international.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" and his wife had a double date.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" went to a classical music concert.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+"'s house was robbed.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" started learning Chinese.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" won a lottery.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" saw his son's first play.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+"'s family moved.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" rented a new office for his company.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" celebrated his birthday with his family.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+" went hiking.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+"'s company launched a new product.",25) },
        new Advice(){ textAdvice = Hyphenation.WordWrap(Patient+"'s book was published.",25) }
    };

    /// <summary>
    /// Each entry's id equals its index in the array, so Advices[k].id == k for k from 0 to 9; a
    /// new entry must keep this pattern to stay consistent.
    /// </summary>
    public static Advice[] Advices = new Advice[]
    {
        // first advice - need id with number 0, because he have show in first
        new Advice()
        {
            // No id is assigned here, so it takes the int default of 0, which satisfies the rule
            // in the comment above.
            textAdvice = Hyphenation.WordWrap("Collect points to spend it on illnesses’ upgrades.", 25)
        },
        new Advice()
        {
            id = 1,
            textAdvice = Hyphenation.WordWrap("Take into account patient’s treatment – prevent his retrieval.", 25)
        },
        new Advice()
        {
            id = 2,
            textAdvice = Hyphenation.WordWrap("Try to attack on different systems of human body at one time.",25 )
        },
        new Advice()
        {
            id = 3,
            textAdvice =Hyphenation.WordWrap( "Killing immune system is very important to prevent patient’s retrieval.", 25)
        },
        new Advice()
        {
            id = 4,
            textAdvice = Hyphenation.WordWrap("Even serious illnesses can be cured if you ignore med effectiveness’ scale.", 25)
        },
        new Advice()
        {
            id = 5,
            textAdvice = Hyphenation.WordWrap("If patient is afraid of doctors, it will be difficult to cure him.",25 )
        },
        new Advice()
        {
            id = 6,
            textAdvice = Hyphenation.WordWrap("Harmless illnesses can be a cause of lethal diseases.", 25)
        },
        new Advice()
        {
            id = 7,
            textAdvice = Hyphenation.WordWrap("Nobody knows when the end will come. Apart from you, of course.", 25)
        },
        new Advice()
        {
            id = 8,
            textAdvice =Hyphenation.WordWrap( "Combine different symptoms wisely and kill your patient without being noticed.", 25)
        },
        new Advice()
        {
            id = 9,
            textAdvice = Hyphenation.WordWrap("You must be cleverer than your patient and his doctors to win.",25 )
        }
    };
    
    // Short level names 
    public static string[] VirusSystemNames = 
    {
        "Muscular system",
        "Breathing system",
        "Skeleton system",
        "Immune system",
        "Nervous system",
        "Circulatory system",
        "Digestive system",
        "Urogenital system",
        "Drugs effectiveness",
        "Difficulty of diagnosing",
        "Rate of spread ",
        "Organ failure"
    };
    // Muscular level descriptions
    public static string[] MuscleDesc = 
    {
        "Myositis. Myositis means inflammation of the muscles that you use to move your body. An injury, infection, or autoimmune disease can cause it.",
        "Myopathy. The myopathies are neuromuscular disorders in which the primary symptom is muscle weakness due to dysfunction of muscle fiber.",
        "Adynamia. Adynamia refers to a general weakness and lack of energy evident through lack of verbal or overt behavior due to a disease or neurological conditions.",
        "Paresis. Incomplete paralysis or slight paralysis. Paresis is loss of the ability to move one or more muscles.",
        "Paralysis. Paralysis is the loss or impairment of voluntary muscular power."
    };
	// Lungs level descriptions
    public static string[] LungsDesc = 
    {
        "Asthma.  Asthma is a condition in which your airways narrow and swell and produce extra mucus.",
        "Asthmatic Bronchitis. Chronic bronchitis is a serious long-term disorder that often requires regular medical treatment.",
        "Pneumonia. This is a breathing (respiratory) condition in which there is an infection of the lung. Can lead to death.",
        "Lung abcess. A lung abscess is a bacterial infection that occurs in the lung tissue.",
        "Lung cancer. Lung cancer is the number one cause of cancer deaths in both men and women worldwide."
    };
    // Skull level descriptions 
    public static string[] SkullDesc = 
    {
        "Osteochondrosis. A disease that affects the progress of bone growth by killing bone tissue.",
        "Lumbago. Weak back and stomach muscles increase the risk of backaches.",
        "Spinal disc herniation. A herniated lumbar disc can press on the nerves in the spine and may cause pain, numbness, tingling or weakness.",
        "Osteoporosis. Osteoporosis is a condition that weakens bones, making them fragile and more likely to break.",
        "Bones cancer. When people have cancer in bones, it is often cancer that has spread there from elsewhere in the body."
    };
    
    // Immune level descriptions
    public static string[] ImmuneDesc =
    {
        "Allergy. Allergies can cause a variety of symptoms such as a runny nose, sneezing, itching, rashes, swelling, or asthma.",
        "Lupus. Lupus is an autoimmune disease where the body's immune system becomes hyperactive and attacks normal, healthy tissue.",
        "Megaloblastic anemia.  Megaloblastic anemia is a blood disorder marked by the appearance of very large red blood cells.",
        "Diabetes. Type 1 diabetes is a chronic illness characterized by the body’s inability to produce insulin due to the autoimmune destruction of the beta cells in the pancreas.",
        "AIDS. A person is diagnosed with AIDS when their immune system is too weak to fight off infections.  There is no cure for AIDS." 
    };

    // Brain level descriptions
    public static string[] BrainDesc = 
    {
        "Insomnia. Insomnia is a sleep disorder that is characterized by difficulty falling and staying asleep.",
        "Migraine. A terrible headache. Migraine is also a very debilitating condition, affecting patinent’s ability to function in everyday life.",
        "Depression. Depression is a mood disorder that causes a persistent feeling of sadness and loss of interest.",
        "Multiple sclerosis. An unpredictable disease of the central nervous system.",
        "Stroke. Stroke is the 4th leading cause of death in the world, with one person dying every 4 minutes as a result."  
    };

    // Heart level descriptions 
    public static string[] HeartDesc = 
    {
        "Hypertension. High blood pressure is a serious illness which can be a cause of a heart attack.",
        "High cholesterol. Heart may not get as much oxygen-rich blood as it needs, which increases the risk of a heart attack.",
        "Arterial thrombosis. This is a blood clot that develops in an artery.",
        "Brain aneurysm. Unruptured aneurysms can occasionally press on the brain or the nerves stemming out of the brain.",
        "Leukemia. The cancer of the body's blood-forming tissues, including the bone marrow and the lymphatic system." 
    };
    
    // Guts level descriptions	
        public static string[] GutsDesc = 
    {
        "Heartburn. Heartburn is a burning pain in your chest, just behind your breastbone.",
        "Gastritis. On occasion, some forms of gastritis can be serious or even life-threatening.",
        "Peptic ulcer. Peptic ulcers can eat a hole through the wall of your stomach or small intestine.",
        "Peritonitis. If not treated promptly, the infection may enter your bloodstream.",
        "Stomach cancer, or gastric cancer, is a relatively uncommon type of cancer." 
    };
    
    // Kidneys level descriptions 
        public static string[] KidneysDesc = 
    {
        "Nephritis. Inflammation of the kidney, which causes impaired kidney function.",
        "Kidney stone. Kidney stones, or renal calculi, are solid masses made of crystals.",
        "Polycystic Kidney Disease. The cysts press on the normal parts of the kidney and gradually replace much of the normal kidney tissue.",
        "Chronic Kidney Disease. It can cause serious heart, bone, and brain problems and make you feel very ill.",
        "Renal Cell Cancer. The survival rate is highest if the tumor is in the early stages and has not spread outside the kidney." 
    };
    
    // Drugs level descriptions  
        public static string[] DrugsDesc = 
    {
        "Clinics are unable to buy good medicine because of financial crisis. "+Patient+" is now taking cheap ineffective drugs.",
        Patient+" is now taking placebo instead of drugs.",
        Patient+" is now taking poison instead of drugs.",
        "notext",
        "notext"
    };

    // Difficult level descriptions 
    public static string[] DifficultyDesc = 
    {
        Patient+" is afraid of doctors and cancels his visits to a hospital.",
        "Doctors’ strike started in "+Patient+"’s hospital. Nobody wants to diagnose or cure him.",
        "Most of the hospitals in the country are closed. There is no people and technique to help "+Patient,
        "notext",
        "notext"
    };

    // Rate level descriptions 
    public static string[] RateDesc = 
    {
        "Illness can now spread from one organ to another, but the spreading speed is quite slow.",
        "Spreading speed rises, every illness can now spread on whole body.",
        "Spreading becomes uncontrolled, it can infect every cell of the body really fast.",
        "notext",
        "notext"
    };

    // Failure level descriptions 
    public static string[] FailureDesc = 
    {
        "Infection becomes more dangerous, but organs are still working.",
        "Gradually, organs become working worse and worse "+Patient+"’s health becomes really bad.",
        "Organism is unable to fight with a illness. All organs’ collapse.",
        "notext",
        "notext"
    };

    /// <summary>
    /// One slot per system and level: 12 systems in VirusSystemNames order times 5 levels, so the
    /// index is system*5 + level. For example, Heart is system 5, and its level 3 (i = 2) lands at
    /// 25 + 2 = 27. Start fills the slots; until then they are null.
    /// </summary>
    public static string[] DescriptionsTexts = new string[12 * 5];

    // NEWSES
    // muscle
    public static string[] MuscleNews = 
    {
        Patient+" has myositis. He feels some weaknesses in his muscles.",
        Patient+" got myopathy. He feels muscle cramps, stiffness, and spasm.",
        Patient+" got adynamia. He feels completely out of energy and power.",
        Patient+" has big problems with moving now. He feels terrible pain in all his muscles.",
        Patient+" lost all his voluntary muscular power. He is just a vegetable now."
    };
	
	// lungs
    public static string[] LungsNews = 
    {
        Patient+" 2has myositis. He feels some weaknesses in his muscles.",
        Patient+" got myopathy. He feels muscle cramps, stiffness, and spasm.",
        Patient+" got adynamia. He feels completely out of energy and power.",
        Patient+" has big problems with moving now. He feels terrible pain in all his muscles.",
        Patient+" lost all his voluntary muscular power. He is just a vegetable now."
    };
    // skull
    public static string[] SkullNews = 
    {
        Patient+" 3has myositis. He feels some weaknesses in his muscles.",
        Patient+" got myopathy. He feels muscle cramps, stiffness, and spasm.",
        Patient+" got adynamia. He feels completely out of energy and power.",
        Patient+" has big problems with moving now. He feels terrible pain in all his muscles.",
        Patient+" lost all his voluntary muscular power. He is just a vegetable now."
    };
    // immune
    public static string[] ImmuneNews = 
    {
        Patient+" 4has myositis. He feels some weaknesses in his muscles.",
        Patient+" got myopathy. He feels muscle cramps, stiffness, and spasm.",
        Patient+" got adynamia. He feels completely out of energy and power.",
        Patient+" has big problems with moving now. He feels terrible pain in all his muscles.",
        Patient+" lost all his voluntary muscular power. He is just a vegetable now."
    };
    // brain
    public static string[] BrainNews = 
    {
        Patient+" 5has myositis. He feels some weaknesses in his muscles.",
        Patient+" got myopathy. He feels muscle cramps, stiffness, and spasm.",
        Patient+" got adynamia. He feels completely out of energy and power.",
        Patient+" has big problems with moving now. He feels terrible pain in all his muscles.",
        Patient+" lost all his voluntary muscular power. He is just a vegetable now."
    };
    // heart
    public static string[] HeartNews = 
    {
        Patient+" 6has myositis. He feels some weaknesses in his muscles.",
        Patient+" got myopathy. He feels muscle cramps, stiffness, and spasm.",
        Patient+" got adynamia. He feels completely out of energy and power.",
        Patient+" has big problems with moving now. He feels terrible pain in all his muscles.",
        Patient+" lost all his voluntary muscular power. He is just a vegetable now."
    };

    // guts
    public static string[] GutsNews = 
    {
        Patient+" has myositis. He feels some weaknesses in his muscles.",
        Patient+" got myopathy. He feels muscle cramps, stiffness, and spasm.",
        Patient+" got adynamia. He feels completely out of energy and power.",
        Patient+" has big problems with moving now. He feels terrible pain in all his muscles.",
        Patient+" lost all his voluntary muscular power. He is just a vegetable now."
    };

    // kidneys
    public static string[] KidneysNews = 
    {
        Patient+" has myositis. He feels some weaknesses in his muscles.",
        Patient+" got myopathy. He feels muscle cramps, stiffness, and spasm.",
        Patient+" got adynamia. He feels completely out of energy and power.",
        Patient+" has big problems with moving now. He feels terrible pain in all his muscles.",
        Patient+" lost all his voluntary muscular power. He is just a vegetable now."
    };
    
    // drugs
    public static string[] DrugsNews = 
    {
        Patient+" has myositis. He feels some weaknesses in his muscles.",
        Patient+" got myopathy. He feels muscle cramps, stiffness, and spasm.",
        Patient+" got adynamia. He feels completely out of energy and power.",
        Patient+" has big problems with moving now. He feels terrible pain in all his muscles.",
        Patient+" lost all his voluntary muscular power. He is just a vegetable now."
    };

    // difficulty
    public static string[] DifficultyNews =
    {
        Patient+" has myositis. He feels some weaknesses in his muscles.",
        Patient+" got myopathy. He feels muscle cramps, stiffness, and spasm.",
        Patient+" got adynamia. He feels completely out of energy and power.",
        Patient+" has big problems with moving now. He feels terrible pain in all his muscles.",
        Patient+" lost all his voluntary muscular power. He is just a vegetable now."
    };
    
    // rate
    public static string[] RateNews = 
    {
        Patient+" has myositis. He feels some weaknesses in his muscles.",
        Patient+" got myopathy. He feels muscle cramps, stiffness, and spasm.",
        Patient+" got adynamia. He feels completely out of energy and power.",
        Patient+" has big problems with moving now. He feels terrible pain in all his muscles.",
        Patient+" lost all his voluntary muscular power. He is just a vegetable now."

    };
   
    // failure
    public static string[] FailureNews = 
    {
        Patient+" has myositis. He feels some weaknesses in his muscles.",
        Patient+" got myopathy. He feels muscle cramps, stiffness, and spasm.",
        Patient+" got adynamia. He feels completely out of energy and power.",
        Patient+" has big problems with moving now. He feels terrible pain in all his muscles.",
        Patient+" lost all his voluntary muscular power. He is just a vegetable now."
    };

    /// <summary>
    /// Uses the same system*5 + level layout as DescriptionsTexts and is filled only by Start.
    /// </summary>
    public static string[] NewsTexts = new string[12 * 5];

    /// <summary>
    /// Does not call Start, so the two 60-slot text tables are still unfilled after Init returns.
    /// </summary>
    public static void Init()
    {
        LoadResources();
        // Must come after the images are loaded. It also overwrites step and dnaPoints
        // with their starting values on every call, so calling Init again resets progress held in
        // these fields.
        loadDefault();
    }

    private static void LoadResources()
    {
        LoadImage();
    }

    /// <summary>
    /// Creates a new dictionary on each call. Repeating Init therefore replaces the old one instead
    /// of adding to it, which would make Dictionary.Add throw on the duplicate keys.
    /// </summary>
    private static void LoadImage()
    {
        // A path under a Resources folder, written without a file extension as Resources.Load
        // expects.
        string path = "img/human_body_new/";

        Images = new Dictionary<string, Sprite>();
        // Resources.Load returns null when no matching asset exists. The key is still added, so a
        // lookup succeeds but yields a null sprite.
        Images.Add("ability_off", Resources.Load<Sprite>(path + "b_abilities_off"));
        Images.Add("ability_on", Resources.Load<Sprite>(path + "b_abilities_on"));
    }

    /// <summary>
    /// Must run before anything reads DescriptionsTexts or NewsTexts. Each of the 24 source arrays
    /// needs at least 5 entries, or the loops throw IndexOutOfRangeException. Running it again
    /// rebuilds the same values.
    /// </summary>
    public static void Start()
    {
        // Each pass i writes level i of all twelve systems, one block of 5 per system. For
        // example, i = 4 fills slots 4, 9, 14 and so on up to 59, which is the last slot of the
        // 60.
        for (int i = 0; i < 5; i++)
        {
            // The label uses i + 1, so level numbers shown run from 1 to 5 while indices run from
            // 0 to 4. i = 0 gives "LEVEL 1.\n" followed by the wrapped text.
            DescriptionsTexts[i] = "LEVEL " + (i + 1).ToString() + ".\n" + Hyphenation.WordWrap(MuscleDesc[i], 25);
            DescriptionsTexts[i + 5] = "LEVEL " + (i + 1).ToString() + ".\n" + Hyphenation.WordWrap(LungsDesc[i], 25);
            DescriptionsTexts[i + 10] = "LEVEL " + (i + 1).ToString() + ".\n" + Hyphenation.WordWrap(SkullDesc[i], 25);
            DescriptionsTexts[i + 15] = "LEVEL " + (i + 1).ToString() + ".\n" + Hyphenation.WordWrap(ImmuneDesc[i], 25);
            DescriptionsTexts[i + 20] = "LEVEL " + (i + 1).ToString() + ".\n" + Hyphenation.WordWrap(BrainDesc[i], 25);
            DescriptionsTexts[i + 25] = "LEVEL " + (i + 1).ToString() + ".\n" + Hyphenation.WordWrap(HeartDesc[i], 25);
            DescriptionsTexts[i + 30] = "LEVEL " + (i + 1).ToString() + ".\n" + Hyphenation.WordWrap(GutsDesc[i], 25);
            DescriptionsTexts[i + 35] = "LEVEL " + (i + 1).ToString() + ".\n" + Hyphenation.WordWrap(KidneysDesc[i], 25);
            DescriptionsTexts[i + 40] = "LEVEL " + (i + 1).ToString() + ".\n" + Hyphenation.WordWrap(DrugsDesc[i], 25);
            DescriptionsTexts[i + 45] = "LEVEL " + (i + 1).ToString() + ".\n" + Hyphenation.WordWrap(DifficultyDesc[i], 25);
            DescriptionsTexts[i + 50] = "LEVEL " + (i + 1).ToString() + ".\n" + Hyphenation.WordWrap(RateDesc[i], 25);
            DescriptionsTexts[i + 55] = "LEVEL " + (i + 1).ToString() + ".\n" + Hyphenation.WordWrap(FailureDesc[i], 25);
        }

        // Unlike the descriptions, news strings are copied as written, without the level prefix or
        // the WordWrap call, so any line breaking must already be in the source arrays.
        for (int i = 0; i < 5; i++)
        {
            NewsTexts[i] = MuscleNews[i];
            NewsTexts[i + 5]  = LungsNews[i];
            NewsTexts[i + 10]  = SkullNews[i];
            NewsTexts[i + 15]  = ImmuneNews[i];
            NewsTexts[i + 20]  = BrainNews[i];
            NewsTexts[i + 25]  = HeartNews[i];
            NewsTexts[i + 30]  = GutsNews[i];
            NewsTexts[i + 35]  = KidneysNews[i];
            NewsTexts[i + 40]  = DrugsNews[i];
            NewsTexts[i + 45]  = DifficultyNews[i];
            NewsTexts[i + 50]  = RateNews[i];
            NewsTexts[i + 55]  = FailureNews[i];
        }
    }

    /// <summary>
    /// Sets the in-memory starting state before Load runs. Load only touches the tutorial flag and
    /// the popup tuning, so these two values always start from the same defaults.
    /// </summary>
    private static void loadDefault() {
        // Restarts the tutorial at its first step on every Init, whatever isTutorialPassed is read
        // as below.
        step = StepTutor.Show_bodyPart;
        dnaPoints = 0;
        // Runs last, so after Init the tutorial flag and popup tuning come from PlayerPrefs while
        // step and dnaPoints keep the values just set.
        Load();
    }

    /// <summary>
    /// Chooses between two fixed sets of popup values. The saved flag is parsed only in the branch
    /// where the key exists.
    /// </summary>
    private static void Load()
    {
        if (PlayerPrefs.HasKey(tutorialKey))
        {
            // Convert.ToBoolean(string) accepts "True" or "False" in any case. Any other stored
            // text throws FormatException, which escapes through loadDefault and Init.
            isTutorialPassed = System.Convert.ToBoolean(PlayerPrefs.GetString(tutorialKey));
            // With the saved key present, popups appear every 4 and live 5 in the caller's time
            // units, and award between 2 and 5 DNA points. This holds even when the stored flag is
            // "False".
            timeBonusPopupsSpawn = 4f;
            timeToLiveBonusPopups = 5f;
            minPopupDnaPoints = 2;
            maxPopupDnaPoints = 5;
            // Returns early so the first-run values below never overwrite the values just set.
            return;
        }
        // No saved key: the tutorial counts as not passed, and popups come slower and live longer
        // (7 and 10) with a fixed award of 1 point.
        isTutorialPassed = false;
        timeBonusPopupsSpawn = 7f;
        timeToLiveBonusPopups = 10f;
        minPopupDnaPoints = 1;
        maxPopupDnaPoints = 1;
    }

    /// <summary>
    /// bool.ToString() yields "True" or "False", which matches the form Load parses.
    /// PlayerPrefs.Save writes to disk right away instead of waiting for the application to quit.
    /// </summary>
    private static void Save()
    {
        PlayerPrefs.SetString(tutorialKey, isTutorialPassed.ToString());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Deletes the key, then writes it again from the current isTutorialPassed. The key therefore
    /// always exists afterwards, so the next Load takes the branch with the shorter popup timing
    /// whatever the flag is. Only the tutorial key is touched; no other PlayerPrefs entries change.
    /// </summary>
    public static void saveAndClear() {
        clearSaves();
        Save();
    }

    private static void clearSaves()
    {
        // Calls DeleteKey only when the key exists, so a first run with nothing saved goes
        // straight on to Save.
        if (PlayerPrefs.HasKey(tutorialKey))
        {
            PlayerPrefs.DeleteKey(tutorialKey);
        }
    }
    /// <summary>
    /// Null until LoadImage runs inside Init. After that it holds exactly two keys, "ability_off"
    /// and "ability_on", and each Init replaces the whole dictionary.
    /// </summary>
    public static Dictionary<string, Sprite> Images;
}
