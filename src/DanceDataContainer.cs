using System.Collections.Generic;
using System.Linq;

public class DanceData
{
    public int num;
    public int star;
    public string name_k;
    public string name_e;
}

//표 Resources/DanceData.csv, 별 랭크마다 (star-1)*100 부터 번호
public static class DanceDataContainer
{
    static Dictionary<int, DanceData> dances;

    public static DanceData SearchDance(int _num)
    {
        if (dances == null)
        {
            dances = DataTable.Load("DanceData").Select(row => new DanceData
            {
                num = int.Parse(row[0]), star = int.Parse(row[1]), name_k = row[2], name_e = row[3]
            }).ToDictionary(dance => dance.num);
        }
        return dances[_num];
    }
}
