using UnityEngine;
using UnityEngine.UI;

//팝업 립의 한 부위, 같은 오브젝트의 Image에 의상을 입힌다
public class LepieCostumeSpawner : MonoBehaviour
{
    //_number: 그 부위 안에서의 번호
    public void CostumeSpawn(E_Dress _e_Dress, int _number)
    {
        GetComponent<Image>().sprite = Resources.Load<Sprite>("Costume/" + _e_Dress + "_" + _number);
    }
}
