/*
 * Turns gameplay events into achievement calls on the GPlaySkripta in gPlay. One-shot events call
 * OtkljucajAch with a fixed index. Counted events go through PovecajAchZa1 into PovecajProgres,
 * which adds to a local tally and reports the increment. One event can advance several indices at
 * once, such as brushing teeth advancing 7 through 11. When gPlay is unassigned, the gPlay calls
 * are skipped but the local tally still changes.
 */
using UnityEngine;

public class AchCounter : MonoBehaviour {
	
	public GPlaySkripta gPlay;
	
	/// <summary>
	/// Running totals per achievement index, with 50 slots, so PovecajProgres accepts only indices
	/// 0–49; any other index throws IndexOutOfRangeException. Unlock-only indices such as 51 never
	/// touch this array.
	/// </summary>
	private int[] progresiAchievementa = new int[50];
	
	private int[] brojkeZaAchievemente = new int[]{
		//cleaning
		50,     50,     50,     50,     50,   
		//health
		1,       1,      1,      1,      1,
		10,     20,     20,     20,     20,     20,     20,     20,
		//dental
		1,      10,     20,     30,     40,     50,
		//dress
		1,      10,     20,
		//coloring
		1,      30,
		//coloring book
		1,      1,      10,     20,
		//bedtime
		1,      30,      50,
		//food
		20,     30,
		//share
		1,
		//bath
		40,     1,      10,     50,     100,     200,
		//potions
		10,     50,     100,    200
		};
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void ManikirFinish(){
		
		int redBrojAch = 49;
		
		if(gPlay != null){
			// Unlocks index 49 outright, with no progress counting.
			gPlay.OtkljucajAch(redBrojAch);
		}
	}
	
	public void ManikirShare(){
		
		// Index 51 lies outside progresiAchievementa, so it can only ever be unlocked, never
		// counted.
		int redBrojAch = 51;
		
		if(gPlay != null){
			gPlay.OtkljucajAch(redBrojAch);
		}
	}
	
	public void SetAsRoomDecor(){
		
		int redBrojAch = 46;
		
		if(gPlay != null){
			gPlay.OtkljucajAch(redBrojAch);
		}
	}
	
	public void ShareSlikeBojanke(){
				
		int redBrojAch = 48;
		
		if(gPlay != null){
			gPlay.OtkljucajAch(redBrojAch);
		}
	}
	
	public void ObojenaSlikaColoringBook(){
		
		int redBrojAch = 44;
		
		if(gPlay != null){
			gPlay.OtkljucajAch(redBrojAch);
		}
	}
	
	
	public void ObojeneSveSlikeBojanke(){
		
		int redBrojAch = 47;
		
		if(gPlay != null){
			gPlay.OtkljucajAch(redBrojAch);
		}
	}
	
	public void PovecajViolin(){
		
	}
	
	public void OtkljucajSlikuBojanke(){
		int redBrojAch = 45;
		
		if(gPlay != null){
			gPlay.OtkljucajAch(redBrojAch);
		}
	}
	
	/// <summary>
	/// Updates the local tally first and then forwards to gPlay, with the amount first and the
	/// index second. For example, PovecajProgres(7,1) called twice leaves slot 7 at 2 and sends
	/// PodesiProgress(1,7) twice.
	/// </summary>
	public void PovecajProgres(int redBrojAch, int kolicina){
		progresiAchievementa[redBrojAch] += kolicina;
		
		if(gPlay != null){
			gPlay.PodesiProgress(kolicina,redBrojAch);
		}
	}
	
	//cleaning achievements
	
	public void PovecajAchZa1(int redBrojAch){
		// Every counted achievement in this class advances by exactly one per event.
		PovecajProgres(redBrojAch,1);
		
	}
	
	public void PovecajWatchOut(){
		PovecajAchZa1(0);
	}
	public void PovecajJump(){
		PovecajAchZa1(1);
	}
	public void PovecajSpikes(){
		PovecajAchZa1(2);
	}
	public void PovecajSnake(){
		PovecajAchZa1(3);
	}
	public void PovecajCatchFood(){
		PovecajAchZa1(4);
	}
	
	//health achievements
	
	public void PovecajCatchTheKitty(){
		PovecajAchZa1(5);
	}
	public void PovecajCrveneRukavice(){
		PovecajAchZa1(6);
	}
	/// <summary>
	/// Advances the same five indices, 7–11, as OpraoZube.
	/// </summary>
	public void OpraniZubiPuta(){
		
		PovecajAchZa1(7);
		PovecajAchZa1(8);
		PovecajAchZa1(9);
		PovecajAchZa1(10);
		PovecajAchZa1(11);
	}
		
	//dental achievement
		
	public void SlikaoSeSaPandom(){
		
		// Unlock-only indices such as 12 and 13 share one numbering space with the counted
		// indices, so reassigning an index can collide with a counted one.
		int redBrojAch = 12;
		
		if(gPlay != null){
			gPlay.OtkljucajAch(redBrojAch);
		}
	}
	public void SherovaoSliku(){
		int redBrojAch = 13;
		
		if(gPlay != null){
			gPlay.OtkljucajAch(redBrojAch);
		}
	}
	
	
	//food achievements
	
	public void HotDog(){
		//hot dog  14
		PovecajAchZa1(14);
	}
	public void FrenchFries(){
		//french fries  15
		PovecajAchZa1(15);
	}
	public void Bananas(){
		//bananas  16 
		PovecajAchZa1(16);
	}
	public void IceCream(){
		//icecream 17
		PovecajAchZa1(17);
	}
	public void Chicken(){
		//chicken 18
		PovecajAchZa1(18);
	}
	public void Fishes(){
		//fish  19
		PovecajAchZa1(19);
	}
	public void Tomatos(){
		//tomatos  20
		PovecajAchZa1(20);
	}
	public void Juice(){
		//juice 21
		PovecajAchZa1(21);
	}
	public void ChocolateMilk(){
		//chocolate milk 22
		PovecajAchZa1(22);
	}
	
	
	//energy potion achievement
	
	public void PopioEnergyPotion(){
		//energy potion
		PovecajAchZa1(24);
		// Indices 24–28 all advance together, one step per energy potion.
		PovecajAchZa1(25);
		PovecajAchZa1(26);
		PovecajAchZa1(27);
		PovecajAchZa1(28);
		
	}
	
	//growth potion achievements
	
	public void TODDLER(){
		// These unlock indices (23, 29, 32, 36, 42, 43) sit between counted ranges; for example,
		// 32 lies between health potion's 31 and 33.
		int redBrojAch = 23;
		
		if(gPlay != null){
			gPlay.OtkljucajAch(redBrojAch);
		}
	}
	public void KID(){
		int redBrojAch = 29;
		
		if(gPlay != null){
			gPlay.OtkljucajAch(redBrojAch);
		}
	}
	public void TEEN(){
		int redBrojAch = 32;
		
		if(gPlay != null){
			gPlay.OtkljucajAch(redBrojAch);
		}
	}
	public void STUDENT(){
		int redBrojAch = 36;
		
		if(gPlay != null){
			gPlay.OtkljucajAch(redBrojAch);
		}
	}
	public void ADULT(){
		int redBrojAch = 42;
		
		if(gPlay != null){
			gPlay.OtkljucajAch(redBrojAch);
		}
	}
	
	public void BabyPotion(){
		int redBrojAch = 43;
		
		if(gPlay != null){
			gPlay.OtkljucajAch(redBrojAch);
		}
		
	}

	
	//baby achievements
	
	public void PopioHealthPotion(){
		
		// Skips index 32, which TEEN unlocks directly.
		PovecajAchZa1(30);
 		PovecajAchZa1(31);
		PovecajAchZa1(33);
	}
	
	public void PopioHungryPotion(){
		
		// Skips index 36, which STUDENT unlocks directly.
		PovecajAchZa1(34);
		PovecajAchZa1(35);
		PovecajAchZa1(37);
		PovecajAchZa1(38);
		
	}
	
	//bedtime achievements
	
	public void OtkljucajKosDnevna(){
	}
	public void OtkljucajTrampolinu(){
	}
	public void PostaviVodopadeUDnevnu(){
	}
	public void PostaviZirafeUDnevnu(){
	}
	
	//bath achievements
	
	public void OkupanPanda(){
		// Advances the same indices, 39–41, as Okupan.
		PovecajAchZa1(39);
		PovecajAchZa1(40);
 		PovecajAchZa1(41);
	}
	public void VezbaoSaTegovima(){
	}
	public void VezbaoSaLopticama(){
	}
	public void PostaviHalloweenKrevet(){
	}
	
	public void Okupan(){
		
		PovecajAchZa1(39);
		PovecajAchZa1(40);
 		PovecajAchZa1(41);
		
	}
	
	public void OpraoZube(){
		
		// Advances the same five indices as OpraniZubiPuta, so either method can serve as the
		// tooth-brushing event.
		PovecajAchZa1(7);
		PovecajAchZa1(8);
		PovecajAchZa1(9);
		PovecajAchZa1(10);
		PovecajAchZa1(11);
	}
}
