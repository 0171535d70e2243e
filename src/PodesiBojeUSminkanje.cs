/*
 * Copies the bathroom colours and texture numbers held in DressBathRoom's static fields onto two
 * materials at Start. The upper material gets a wall pattern and the lower one a floor tile
 * pattern.
 */
using UnityEngine;

public class PodesiBojeUSminkanje : MonoBehaviour
{

    public Material donjiMaterijal;
    public Material gornjiMaterijal;

    string pathToResourcesFloor = "MenjanjeSoba/Kupatilo/PaterniPlocice/";
    string pathToResourcesWall = "MenjanjeSoba/ZajednickiPaterniZid/";

    // Use this for initialization
    void Start ()
    {

        gornjiMaterijal.color = DressBathRoom.bojaZaKupatilo;

        donjiMaterijal.color = DressBathRoom.bojaZaKupatiloDole;

        // The path is a folder plus the texture number. If no Texture2D exists there, the result
        // is null and the material is left without a texture.
        gornjiMaterijal.mainTexture = Resources.Load(pathToResourcesWall + DressBathRoom.brojkaTekstureKupatilo) as Texture2D;

        donjiMaterijal.mainTexture = Resources.Load(pathToResourcesFloor + DressBathRoom.brojkaTekstureKupatiloDole) as Texture2D;


    }
}
