/*
 * Checks that SaveLoadManager reads values back by name. Each typed save comes back, a later save
 * replaces an earlier one, a file holding another type throws, and names never saved give their
 * type's default.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveLoadManagerTests : GameTest
{
    [Fact]
    public void EachSaveIsGivenBack()
    {
        SaveLoadManager.SaveInt(7, "i");
        SaveLoadManager.SaveBool(true, "b");
        SaveLoadManager.SaveFloat(2.5f, "f");
        SaveLoadManager.SaveString("day", "s");
        // This overwrites the 7 saved above, so the load below must return 9.
        SaveLoadManager.SaveInt(9, "i");
        Assert.Equal(9, SaveLoadManager.LoadInt("i"));
        Assert.True(SaveLoadManager.LoadBool("b"));
        Assert.Equal(2.5f, SaveLoadManager.LoadFloat("f"));
        Assert.Equal("day", SaveLoadManager.LoadString("s"));
        Assert.True(SaveLoadManager.Exists("s"));
    }

    [Fact]
    public void AFileHoldingAnotherTypeIsRefused()
    {
        // Writes a List<int> straight into the Save folder, without SaveInt; the test relies on
        // LoadInt("x") reading this file.
        using (FileStream stream = File.Create(Path.Combine(Save, "x.banana")))
        {
            new BinaryFormatter().Serialize(stream, new System.Collections.Generic.List<int> { 1 });
        }
        Assert.Throws<SerializationException>(() => SaveLoadManager.LoadInt("x"));
    }

    [Fact]
    public void AMissingNameLoadsItsDefault()
    {
        // Nothing was saved under "none", so each load must give its type's default.
        Assert.False(SaveLoadManager.Exists("none"));
        Assert.Equal(0, SaveLoadManager.LoadInt("none"));
        Assert.False(SaveLoadManager.LoadBool("none"));
        Assert.Equal(0f, SaveLoadManager.LoadFloat("none"));
        Assert.Null(SaveLoadManager.LoadString("none"));
    }
}
