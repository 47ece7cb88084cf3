/*
 * A plain data holder that pairs an id and a name with a sprite icon. The constructor sets all
 * three, the setters can change them, and it is not a Unity component.
 */
using UnityEngine;

public class PlayerModel
{
    private int id;
    private string name;
    private Sprite icon;

    public PlayerModel(int id, string name, Sprite icon) {
        this.id = id;
        this.name = name;
        this.icon = icon;
    }

    public void setId(int id) {
        this.id = id;
    }
    public void setName(string name) {
        this.name = name;
    }
    public void setIcon(Sprite icon) {
        this.icon = icon;
    }

    public int getId() {
        return this.id;
    }

    public string getName() {
        return this.name;
    }
    public Sprite getIcon() {
        return this.icon;
    }
}
