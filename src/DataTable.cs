using System.Linq;
using UnityEngine;

//Resources의 CSV 표, 첫 줄은 머리글
public static class DataTable
{
    public static string[][] Load(string _name)
    {
        return Resources.Load<TextAsset>(_name).text.Split('\n')
            .Skip(1).Where(line => line.Trim() != "").Select(line => line.Trim().Split(',')).ToArray();
    }
}
