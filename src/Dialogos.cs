/*
 * Holds the dialogue text as a table filled in Awake and read by Dialogo. dialogos[level,
 * dialogue, phrase] stores each line, and nFrases[level][dialogue] says how many phrases of that
 * dialogue are used. Dialogo reads entries 0 to count minus one and alternates the speaker by
 * index, so consecutive phrases belong to different speakers.
 */
using UnityEngine;

public class Dialogos : MonoBehaviour {

    /// <summary>
    /// Fixed at 4 levels, 10 dialogues per level and 14 phrases per dialogue. A count above 14 or
    /// an index beyond these sizes throws IndexOutOfRangeException.
    /// </summary>
    public string[,,] dialogos = new string[4,10,14];

    /// <summary>
    /// Jagged, so each level can have its own number of dialogues. Only level 0 gets an inner array
    /// here, so nFrases[1] to nFrases[3] stay null and reading a count from them throws.
    /// </summary>
    public int[][] nFrases = new int[4][];

    /// <summary>
    /// Runs in Awake so the table is filled before any Dialogo.Start reads it.
    /// </summary>
    private void Awake()
    {   
        // Nivel 1

        nFrases[0] = new int[5];
        // Each count must match the phrases assigned below: 2, 6, 14, 7 and 7 for dialogues 0 to
        // 4. Slots that are never assigned hold null.
        nFrases[0][0] = 2;
        nFrases[0][1] = 6;
        // Uses the full 14-phrase capacity of the third dimension, so indexes 0 to 13 are all
        // assigned below.
        nFrases[0][2] = 14;
        nFrases[0][3] = 7;
        nFrases[0][4] = 7;
        // Dialogue 0: two phrases, one per speaker.
        dialogos[0, 0, 0] = "What is this? Where are we?";
        dialogos[0, 0, 1] = "You know where we are. I'm sure you've heard about this place a lot of times. We are in OBSOLETE CITY, a city of an outlaws planet, XIURG. Well, right now, we are in a warehouse. This is where all the old or flawed robots end up. Hey, I'm tired. Go talk to Eddie, the manager. He will tell you what to do.";
        // Dialogue 1: six phrases, indexes 0 to 5, alternating speakers.
        dialogos[0, 1, 0] = "Are you Eddie The Manager? You look just like everyone else.";
        dialogos[0, 1, 1] = "We are all the same garbage here. What do you want?";
        dialogos[0, 1, 2] = "I don't know how I got here. Last thing I remember is being with my girlfriend. Oh, poor Wiree. Some humans came and separated us. I don't know where she is.";
        dialogos[0, 1, 3] = "It's easy. If she is old-model like us she is here. If not, she is in the nearest planet, Wambata.";
        dialogos[0, 1, 4] = "Wambata? I need to get there.";
        dialogos[0, 1, 5] = "Ha, ha, ha. Being old-model like we are, you are luky if you can escape from this warehouse. Go ahead, I don't care, I won't stop you. My circuits are so burned already.";
        // Dialogue 2: fourteen phrases, alternating speakers.
        dialogos[0, 2, 0] = "What ya lookin' for, homie?";
        dialogos[0, 2, 1] = "I need to get out of this warehouse.";
        dialogos[0, 2, 2] = "Out to the city? You gotta be nuts!. City is full of dangerous criminals, Yo!. Fugitives, sections eight. Ya hear me?";
        dialogos[0, 2, 3] = "I need to leave the planet in order to go back to my girlfriend...ehmm... Yo! I love her.";
        dialogos[0, 2, 4] = "Kind of robot you said you was? Never heard a robot talk 'bout love before.";
        dialogos[0, 2, 5] = "I'm old-model, same as everybody else here.";
        dialogos[0, 2, 6] = "You wanna leave the planet you need a ride. I mean a spaceship. Only ones in this planet are far, at the volcanos area. But, to get there, you need to go through a sea of lava, ya fell me? Don't know how you will do that.";
        dialogos[0, 2, 7] = "Thanks a lot! What's your name?";
        dialogos[0, 2, 8] = "AX-RBT-MDL-01-34671046318";
        dialogos[0, 2, 9] = "Wow! Manager name was Eddie.";
        dialogos[0, 2, 10] = "You need a lot of bits to store his real name. Ya know. That's what happens when you have so many degrees. What's your name, pal?";
        dialogos[0, 2, 11] = "My name is 8-Track. Everybody calls me 8-Track.";
        dialogos[0, 2, 12] = "Ok, see ya later, buddy. Keep it real.";
        dialogos[0, 2, 13] = "Whatever.";
        // Dialogue 3: seven phrases, so the first and last lines come from the same speaker.
        dialogos[0, 3, 0] = "Where are you going?";
        dialogos[0, 3, 1] = "I'm outta this damned warehouse.";
        dialogos[0, 3, 2] = "The door is back here. But I don't think you can make it through the next zone.";
        dialogos[0, 3, 3] = "It seems like you all want to stay here!";
        dialogos[0, 3, 4] = "Since they invented the new-model robots, we the old-models have no future out there no more. We are safe here.";
        dialogos[0, 3, 5] = "My girlfriend is new-model. They took her to the planet Wambata.";
        dialogos[0, 3, 6] = "Ha, ha, ha! I'm sure that, at this point, she is cleaning a new-model robot circuits. Hey, you are free to go. You only have to enter the right password to open the door and... good luck after that.";
        // Dialogue 4: seven phrases, the last one at index 6.
        dialogos[0, 4, 0] = "That was close.";
        dialogos[0, 4, 1] = "What was that?";
        dialogos[0, 4, 2] = "It was The Collector. It collects all the robots that try to escape. Where do you think you are going?";
        dialogos[0, 4, 3] = "To the planet Wambata. They took my girlfriend there. I know, I know. It's a long trip.";
        dialogos[0, 4, 4] = "The Lone Robot... Oh, Wambata, what a paradise. Blue sky, blue seas, green valleys... Only the new-model robots have the privilege of living there. Nice trip!";
        dialogos[0, 4, 5] = "What's that behind you?";
        dialogos[0, 4, 6] = "The Big Door. This is the way out. You need THREE KEYS to pass it, and this will be over. Take the teletransport beyond.";
            
	
	}

}
