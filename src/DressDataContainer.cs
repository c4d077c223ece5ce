using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//의상 번호는 부위마다 250개씩: 0 모자, 250 옷, 500 신발, 750 악세
public enum E_Dress
{
    hat,
    cloth,
    shoes,
    acc,
}

public class DressData
{
    public int num;
    public E_RouletteType roulette;     //이 의상을 주는 룰렛
    public string name_k;
    public string name_e;
}

//표 Resources/DressData.csv
public static class DressDataContainer
{
    static List<DressData> dresses;
    public static List<DressData> Dresses
    {
        get
        {
            if (dresses == null)
            {
                dresses = DataTable.Load("DressData").Select(row => new DressData
                {
                    num = int.Parse(row[0]), roulette = Enum.Parse<E_RouletteType>(row[1]), name_k = row[2], name_e = row[3]
                }).ToList();
            }
            return dresses;
        }
    }

    public static DressData SearchDress(int _num)
    {
        return Dresses.Find(dress => dress.num == _num);
    }
}

//가지고 있는 의상 (저장)
public static class DressBoughtData
{
    public static bool GetBoughtDress(int _num)
    {
        return PlayerPrefs.GetInt("Dress_" + _num, 0) == 1;
    }

    public static void SetBoughtDress(int _num, bool _isBought)
    {
        PlayerPrefs.SetInt("Dress_" + _num, _isBought ? 1 : 0);
        PlayerPrefs.Save();
    }
}
