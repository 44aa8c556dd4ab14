/*
 * Fills the server selector and lays out the server buttons of a launcher form from the shared
 * server list held by ClientManager.Instance. LoadServerList first makes sure Servers has entries,
 * calling ClientManager.LoadServers() when it is empty. It then picks one server, either by the id in
 * CurrentUser.MoneyFrozen or, when that is zero, from Servers's positive ids, copies it into SelectedServers and makes it
 * the only item in serverComboBox. A second pass over Servers maps each entry to one of six buttons by
 * a key built from its ServerId. It places that button in a two-column grid by how many entries
 * remain, and the last two entries also fill the featured buttons and set defaultServerId and
 * alternateServerId.
 */
using ClientConnect;
using GunnyClient.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace GunnyClient.RALVOTO
{
    public partial class PlayGame11 : Form
    {
        /// <summary>
        /// Works in two phases. The first is a guarded selection phase whose every exception is
        /// swallowed, and the second is a layout phase outside the try that always runs afterwards,
        /// reading Servers as the first phase left it. It touches Windows Forms controls directly, so
        /// it must be called on the thread that owns the form.
        /// </summary>
        private void LoadServerList()
        {
            // The empty catch covers the whole selection phase. A failure anywhere in it leaves
            // serverComboBox and SelectedServers in whatever partly updated state they had reached, with no
            // message shown, and execution continues with the layout phase.
            try
            {
                // When Servers holds no entries it is filled from ClientManager.LoadServers() first, and the
                // selection below runs on the freshly loaded list; it is skipped only when the
                // server still lists nothing.
                if (ClientManager.Instance.Servers.Count() == 0)
                {
                    ClientManager.Instance.Servers = ClientManager.LoadServers();
                }
                if (ClientManager.Instance.Servers.Count() != 0)
                {
                    // CurrentUser.MoneyFrozen is read here as a server id, and zero means no saved choice.
                    // The two branches below differ only in how they arrive at the id to look up;
                    // the copy and combo steps that follow are the same in both.
                    int selectedServerId = ClientManager.Instance.CurrentUser.MoneyFrozen;
                    if (selectedServerId == 0)
                    {
                        // Each entry with a positive ServerId rebuilds the combo and SelectedServers from
                        // scratch, so after the loop both hold only the last such entry in list
                        // order. Example: ids 0, 3, 7 in that order end with 7 selected. If no id
                        // is positive, the combo and SelectedServers are left as they were.
                        foreach (Config_ListServer j in ClientManager.Instance.Servers)
                        {
                            if (j.ServerId > 0)
                            {
                                selectedServerId = j.ServerId;
                                // Looks the entry up by id instead of using j, so when ids repeat,
                                // the earliest entry with that id is the one copied.
                                Config_ListServer listooo = ClientManager.Instance.Servers.Where((Config_ListServer n) => n.ServerId == selectedServerId).FirstOrDefault();
                                serverComboBox.Items.Clear();

                                // SelectedServers is only cleared when it exists. The Add calls below
                                // dereference it without a check, so a null SelectedServers throws after the
                                // combo was already cleared, and the empty catch absorbs that
                                // exception.
                                if (ClientManager.Instance.SelectedServers != null)
                                {
                                    ClientManager.Instance.SelectedServers.Clear();
                                }


                                if (listooo != null)
                                {
                                    // A new Config_ListServer is built field by field, so SelectedServers
                                    // receives a separate object rather than the instance stored
                                    // in Servers. Only the eight fields copied here carry over.
                                    Config_ListServer serverInfoooo = new Config_ListServer();
                                    serverInfoooo.ServerId = listooo.ServerId;
                                    serverInfoooo.Name = listooo.Name;
                                    serverInfoooo.LinkFlash = listooo.LinkFlash;
                                    serverInfoooo.RequestLink = listooo.RequestLink;
                                    serverInfoooo.Configxml = listooo.Configxml;
                                    serverInfoooo.Configxmllocal = listooo.Configxmllocal;
                                    // Offline goes through its text form and back, which yields
                                    // the same bool, because bool.ToString gives True or False and
                                    // bool.Parse accepts both.
                                    serverInfoooo.Offline = bool.Parse(listooo.Offline.ToString());
                                    serverInfoooo.MaintenanceNotice = listooo.MaintenanceNotice;
                                    ClientManager.Instance.SelectedServers.Add(serverInfoooo);
                                    // The combo is cleared again right before the add, so it ends
                                    // with exactly one item, the chosen server's name.
                                    serverComboBox.Items.Clear();
                                    serverComboBox.Items.Add(listooo.Name);
                                }
                                else
                                {
                                    // This is the fallback when the id lookup finds nothing: the
                                    // first entry of Servers is copied instead, with the same eight
                                    // fields.
                                    listooo = ClientManager.Instance.Servers.FirstOrDefault();
                                    Config_ListServer serverInfoa = new Config_ListServer();
                                    serverInfoa.ServerId = listooo.ServerId;
                                    serverInfoa.Name = listooo.Name;
                                    serverInfoa.LinkFlash = listooo.LinkFlash;
                                    serverInfoa.RequestLink = listooo.RequestLink;
                                    serverInfoa.Configxml = listooo.Configxml;
                                    serverInfoa.Configxmllocal = listooo.Configxmllocal;
                                    serverInfoa.Offline = bool.Parse(listooo.Offline.ToString());
                                    serverInfoa.MaintenanceNotice = listooo.MaintenanceNotice;
                                    ClientManager.Instance.SelectedServers.Add(serverInfoa);
                                    serverComboBox.Items.Clear();
                                    serverComboBox.Items.Add(listooo.Name);
                                }

                                // Selects the single item just added. Setting SelectedIndex raises
                                // the combo's SelectedIndexChanged event, so any handler attached
                                // to it runs once for every pass of the loop above that reaches
                                // this line.
                                serverComboBox.SelectedIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        // Pauses the calling thread for three seconds when Servers is empty at this
                        // point. The counts below are read again after the pause.
                        if (ClientManager.Instance.Servers.Count() == 0)
                        {
                            Thread.Sleep(3000);
                        }
                        // Starts at zero, which matches no entry with a positive id. If nothing
                        // assigns it, the lookup below falls back to the first entry.
                        int pickedServerId = 0;
                        // When the saved id is larger than the number of entries and no entry has
                        // it, the last positive ServerId in list order is used; otherwise the saved
                        // id is used as is. Example: four entries without id 6 and a saved id of 6
                        // give the last positive id. A saved id of 6 that an entry has, or of 3 with
                        // four entries, is used directly.
                        if (ClientManager.Instance.Servers.Count() < ClientManager.Instance.CurrentUser.MoneyFrozen && !ClientManager.Instance.Servers.Any((Config_ListServer n) => n.ServerId == ClientManager.Instance.CurrentUser.MoneyFrozen))
                        {
                            // The loop never stops early, so each positive id overwrites the
                            // previous one and the last one in list order remains.
                            foreach (Config_ListServer j in ClientManager.Instance.Servers)
                            {
                                if (j.ServerId > 0)
                                {
                                    pickedServerId = j.ServerId;
                                }
                            }
                        }
                        else
                        {
                            pickedServerId = ClientManager.Instance.CurrentUser.MoneyFrozen;
                        }

                        // When pickedServerId is absent from Servers, the else branch below copies the
                        // first entry instead. Example: a saved id of 2 with a list holding ids 1,
                        // 3, 5, 7 passes the count check, finds no match and selects the entry
                        // with id 1.
                        Config_ListServer listxxxx = ClientManager.Instance.Servers.Where((Config_ListServer n) => n.ServerId == pickedServerId).FirstOrDefault();
                        serverComboBox.Items.Clear();

                        // This is the same reset as in the zero-id branch: SelectedServers is emptied before
                        // the single copy is added, so after this method it holds at most one
                        // entry.
                        if (ClientManager.Instance.SelectedServers != null)
                        {
                            ClientManager.Instance.SelectedServers.Clear();
                        }


                        if (listxxxx != null)
                        {
                            // This is a field-by-field copy into a fresh object, the same as the
                            // other three copy blocks. A field that must reach SelectedServers has to be
                            // copied in all four.
                            Config_ListServer serverInfoxxxx = new Config_ListServer();
                            serverInfoxxxx.ServerId = listxxxx.ServerId;
                            serverInfoxxxx.Name = listxxxx.Name;
                            serverInfoxxxx.LinkFlash = listxxxx.LinkFlash;
                            serverInfoxxxx.RequestLink = listxxxx.RequestLink;
                            serverInfoxxxx.Configxml = listxxxx.Configxml;
                            serverInfoxxxx.Configxmllocal = listxxxx.Configxmllocal;
                            serverInfoxxxx.Offline = bool.Parse(listxxxx.Offline.ToString());
                            serverInfoxxxx.MaintenanceNotice = listxxxx.MaintenanceNotice;
                            ClientManager.Instance.SelectedServers.Add(serverInfoxxxx);
                            serverComboBox.Items.Clear();
                            serverComboBox.Items.Add(listxxxx.Name);
                        }
                        else
                        {
                            // FirstOrDefault returns null on an empty Servers. The property reads
                            // below would then throw into the empty catch, leaving the combo
                            // empty.
                            listxxxx = ClientManager.Instance.Servers.FirstOrDefault();
                            Config_ListServer serverInfoxxxxx = new Config_ListServer();
                            serverInfoxxxxx.ServerId = listxxxx.ServerId;
                            serverInfoxxxxx.Name = listxxxx.Name;
                            serverInfoxxxxx.LinkFlash = listxxxx.LinkFlash;
                            serverInfoxxxxx.RequestLink = listxxxx.RequestLink;
                            serverInfoxxxxx.Configxml = listxxxx.Configxml;
                            serverInfoxxxxx.Configxmllocal = listxxxx.Configxmllocal;
                            serverInfoxxxxx.Offline = bool.Parse(listxxxx.Offline.ToString());
                            serverInfoxxxxx.MaintenanceNotice = listxxxx.MaintenanceNotice;
                            ClientManager.Instance.SelectedServers.Add(serverInfoxxxxx);
                            serverComboBox.Items.Clear();
                            serverComboBox.Items.Add(listxxxx.Name);
                        }

                        // Selects the only combo item, which raises SelectedIndexChanged just as
                        // in the other branch.
                        serverComboBox.SelectedIndex = 0;
                    }
                }
            }
            catch
            {
            }


            // The layout phase runs whether or not the selection phase completed. It reads Servers by
            // reference, so a list just loaded by LoadServers() is laid out on the same call.
            List<Config_ListServer> cbdListServer = ClientManager.Instance.Servers;
            // cbs counts the entries already processed. It starts at zero and is incremented at
            // the end of each pass, and it drives x, the number of entries left including the
            // current one.
            int cbs = 0;
            // cbsc is the one-based position of the current entry and picks its status icon.
            int cbsc = 0;
            // Holds the icon for the current entry. It is only reassigned for positions one to
            // six, so entries past the sixth keep so6.
            Image cbtestk = null;
            // Clears the text of all eight buttons and resets defaultServerId, so names from an
            // earlier call do not linger. Location, Visible, Image and alternateServerId are not
            // reset here.
            ServerButton2.Text = string.Empty;
            ServerButton1.Text = string.Empty;
            defaultServerId = 0;
            ServerButton8.Text = string.Empty;
            ServerButton7.Text = string.Empty;
            ServerButton6.Text = string.Empty;
            ServerButton5.Text = string.Empty;
            ServerButton4.Text = string.Empty;
            ServerButton3.Text = string.Empty;
            foreach (Config_ListServer serverLista in cbdListServer)
            {
                // Incremented before the icon checks so that the first entry gets so1.
                cbsc++;
                // Example: in a list of eight, entries one to six get so1 to so6, and entries
                // seven and eight keep so6 from the sixth pass.
                if (cbsc == 1) { cbtestk = Resources.so1; }
                if (cbsc == 2) { cbtestk = Resources.so2; }
                if (cbsc == 3) { cbtestk = Resources.so3; }
                if (cbsc == 4) { cbtestk = Resources.so4; }
                if (cbsc == 5) { cbtestk = Resources.so5; }
                if (cbsc == 6) { cbtestk = Resources.so6; }
                // Builds a key from a decoded prefix and the entry's ServerId as text. The six
                // branches below compare it with six decoded keys, and each key owns one of
                // ServerButton8 down to ServerButton3. An entry whose key matches none of them
                // gets no button but still advances cbs and cbsc.
                string comboBoxServerIDa = StringDecoder.Decode("fŷɬ͞") + serverLista.ServerId.ToString();
                // x counts entries from the end of Servers: the last entry has x equal to 1, the one
                // before it 2, and so on. Example: with five entries, the first has x = 5 - 0 = 5
                // and the fourth has x = 5 - 3 = 2.
                int x = cbdListServer.Count - cbs;

                // This key belongs to ServerButton8. Inside each key's branch, x picks the grid
                // cell: columns at 87 and 415 and rows at 263, 323 and 384, filled from the end of
                // the list. Any x of 6 or more shares the last cell at (415, 384).
                if (comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝а"))
                {
                    // x == 1 is the last entry in Servers. Besides taking its grid cell, it is shown
                    // on the featured ServerButton2 at (58, 83), and its ServerId becomes
                    // defaultServerId.
                    if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝а")) && x == 1)
                    {
                        ServerButton8.Location = new Point(87, 263);
                        ServerButton8.Visible = true;
                        ServerButton8.Text = serverLista.Name;
                        // Offline servers show the BaoTri image in place of their position icon.
                        if (serverLista.Offline)
                        {
                            ServerButton8.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton8.Image = cbtestk;
                        }
                        // ServerButton2 shows new_26px whether the server is offline or not; only
                        // its text and defaultServerId depend on the entry.
                        ServerButton2.Location = new Point(58, 83);
                        ServerButton2.Visible = true;
                        ServerButton2.Text = serverLista.Name;
                        defaultServerId = serverLista.ServerId;
                        if (serverLista.Offline)
                        {
                            ServerButton2.Image = Resources.new_26px;
                        }
                        else
                        {
                            ServerButton2.Image = Resources.new_26px;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝а")) && x == 2)
                    {
                        // x == 2 is the entry before the last. It fills the top right cell and the
                        // second featured button, ServerButton1 at (386, 83), and sets
                        // alternateServerId.
                        ServerButton8.Location = new Point(415, 263);
                        ServerButton8.Visible = true;
                        ServerButton8.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton8.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton8.Image = cbtestk;
                        }
                        ServerButton1.Location = new Point(386, 83);
                        ServerButton1.Visible = true;
                        ServerButton1.Text = serverLista.Name;
                        // alternateServerId is only set when the second-to-last entry matches one
                        // of the six keys. Otherwise it keeps its value from before this call,
                        // because the reset above covers only defaultServerId.
                        alternateServerId = serverLista.ServerId;
                        if (serverLista.Offline)
                        {
                            // Unlike ServerButton2, ServerButton1 reflects status: BaoTri when
                            // offline, hot_icon_1_1 otherwise.
                            ServerButton1.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton1.Image = Resources.hot_icon_1_1;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝а")) && x == 3)
                    {
                        // The cases x == 3 to 5 only place the button in the grid; the featured
                        // buttons are filled only by the last two entries.
                        ServerButton8.Location = new Point(87, 323);
                        ServerButton8.Visible = true;
                        ServerButton8.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton8.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton8.Image = cbtestk;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝а")) && x == 4)
                    {
                        ServerButton8.Location = new Point(415, 323);
                        ServerButton8.Visible = true;
                        ServerButton8.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton8.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton8.Image = cbtestk;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝а")) && x == 5)
                    {
                        ServerButton8.Location = new Point(87, 384);
                        ServerButton8.Visible = true;
                        ServerButton8.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton8.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton8.Image = cbtestk;
                        }
                    }
                    else
                    {
                        // Reached for x of 6 or more. With more than six entries, every such entry
                        // whose key lands on this button is moved to (415, 384), and the one
                        // processed last sets the final text and image.
                        ServerButton8.Location = new Point(415, 384);
                        ServerButton8.Visible = true;
                        ServerButton8.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton8.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton8.Image = cbtestk;
                        }
                    }
                }
                else if (comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝г"))
                {
                    // If two entries produce this same key, the later one in Servers overwrites this
                    // button's location, text and image, because each key maps to exactly one
                    // control.
                    if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝г")) && x == 1)
                    {
                        ServerButton7.Location = new Point(87, 263);
                        ServerButton7.Visible = true;
                        ServerButton7.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton7.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton7.Image = cbtestk;
                        }
                        // When the last entry's key lands here, ServerButton7 and ServerButton2
                        // show the same name, one in the grid and one in the featured slot.
                        ServerButton2.Location = new Point(58, 83);
                        ServerButton2.Visible = true;
                        ServerButton2.Text = serverLista.Name;
                        defaultServerId = serverLista.ServerId;
                        if (serverLista.Offline)
                        {
                            ServerButton2.Image = Resources.new_26px;
                        }
                        else
                        {
                            ServerButton2.Image = Resources.new_26px;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝г")) && x == 2)
                    {
                        ServerButton7.Location = new Point(415, 263);
                        ServerButton7.Visible = true;
                        ServerButton7.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton7.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton7.Image = cbtestk;
                        }
                        ServerButton1.Location = new Point(386, 83);
                        ServerButton1.Visible = true;
                        ServerButton1.Text = serverLista.Name;
                        alternateServerId = serverLista.ServerId;
                        if (serverLista.Offline)
                        {
                            ServerButton1.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton1.Image = Resources.hot_icon_1_1;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝г")) && x == 3)
                    {
                        // Example: in a list of three, the first entry has x = 3. If its key
                        // matches this branch, ServerButton7 goes to (87, 323), below the last
                        // entry's cell at (87, 263).
                        ServerButton7.Location = new Point(87, 323);
                        ServerButton7.Visible = true;
                        ServerButton7.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton7.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton7.Image = cbtestk;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝г")) && x == 4)
                    {
                        ServerButton7.Location = new Point(415, 323);
                        ServerButton7.Visible = true;
                        ServerButton7.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton7.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton7.Image = cbtestk;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝г")) && x == 5)
                    {
                        ServerButton7.Location = new Point(87, 384);
                        ServerButton7.Visible = true;
                        ServerButton7.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton7.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton7.Image = cbtestk;
                        }
                    }
                    else
                    {
                        ServerButton7.Location = new Point(415, 384);
                        ServerButton7.Visible = true;
                        ServerButton7.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton7.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton7.Image = cbtestk;
                        }
                    }
                }
                else if (comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝в"))
                {
                    if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝в")) && x == 1)
                    {
                        ServerButton6.Location = new Point(87, 263);
                        ServerButton6.Visible = true;
                        ServerButton6.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton6.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton6.Image = cbtestk;
                        }
                        ServerButton2.Location = new Point(58, 83);
                        ServerButton2.Visible = true;
                        ServerButton2.Text = serverLista.Name;
                        defaultServerId = serverLista.ServerId;
                        if (serverLista.Offline)
                        {
                            ServerButton2.Image = Resources.new_26px;
                        }
                        else
                        {
                            ServerButton2.Image = Resources.new_26px;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝в")) && x == 2)
                    {
                        ServerButton6.Location = new Point(415, 263);
                        ServerButton6.Visible = true;
                        ServerButton6.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton6.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton6.Image = cbtestk;
                        }
                        // ServerButton1 and alternateServerId are shared by all six key branches,
                        // so the second-to-last entry fills the same featured button whichever key
                        // it has.
                        ServerButton1.Location = new Point(386, 83);
                        ServerButton1.Visible = true;
                        ServerButton1.Text = serverLista.Name;
                        alternateServerId = serverLista.ServerId;
                        if (serverLista.Offline)
                        {
                            ServerButton1.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton1.Image = Resources.hot_icon_1_1;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝в")) && x == 3)
                    {
                        // Example: with six entries, the second has x = 5 and sits in the left
                        // column of the bottom row at (87, 384). The first has x = 6 and sits
                        // beside it at (415, 384).
                        ServerButton6.Location = new Point(87, 323);
                        ServerButton6.Visible = true;
                        ServerButton6.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton6.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton6.Image = cbtestk;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝в")) && x == 4)
                    {
                        ServerButton6.Location = new Point(415, 323);
                        ServerButton6.Visible = true;
                        ServerButton6.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton6.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton6.Image = cbtestk;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝в")) && x == 5)
                    {
                        ServerButton6.Location = new Point(87, 384);
                        ServerButton6.Visible = true;
                        ServerButton6.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton6.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton6.Image = cbtestk;
                        }
                    }
                    else
                    {
                        ServerButton6.Location = new Point(415, 384);
                        ServerButton6.Visible = true;
                        ServerButton6.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton6.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton6.Image = cbtestk;
                        }
                    }
                }
                else if (comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝е"))
                {
                    if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝е")) && x == 1)
                    {
                        ServerButton5.Location = new Point(87, 263);
                        ServerButton5.Visible = true;
                        ServerButton5.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton5.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton5.Image = cbtestk;
                        }
                        ServerButton2.Location = new Point(58, 83);
                        ServerButton2.Visible = true;
                        ServerButton2.Text = serverLista.Name;
                        // defaultServerId is written by whichever branch holds the last entry. If
                        // that entry matches no key, defaultServerId stays at the zero set before
                        // the loop.
                        defaultServerId = serverLista.ServerId;
                        if (serverLista.Offline)
                        {
                            ServerButton2.Image = Resources.new_26px;
                        }
                        else
                        {
                            ServerButton2.Image = Resources.new_26px;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝е")) && x == 2)
                    {
                        ServerButton5.Location = new Point(415, 263);
                        ServerButton5.Visible = true;
                        ServerButton5.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton5.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton5.Image = cbtestk;
                        }
                        // The featured right-hand button always sits at (386, 83), so moving it
                        // means changing this point in all six key branches.
                        ServerButton1.Location = new Point(386, 83);
                        ServerButton1.Visible = true;
                        ServerButton1.Text = serverLista.Name;
                        alternateServerId = serverLista.ServerId;
                        if (serverLista.Offline)
                        {
                            ServerButton1.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton1.Image = Resources.hot_icon_1_1;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝е")) && x == 3)
                    {
                        ServerButton5.Location = new Point(87, 323);
                        ServerButton5.Visible = true;
                        ServerButton5.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton5.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton5.Image = cbtestk;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝е")) && x == 4)
                    {
                        ServerButton5.Location = new Point(415, 323);
                        ServerButton5.Visible = true;
                        ServerButton5.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton5.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton5.Image = cbtestk;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝е")) && x == 5)
                    {
                        // The bottom-left cell (87, 384) is reached only by the entry four places
                        // before the last, that is x == 5.
                        ServerButton5.Location = new Point(87, 384);
                        ServerButton5.Visible = true;
                        ServerButton5.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton5.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton5.Image = cbtestk;
                        }
                    }
                    else
                    {
                        ServerButton5.Location = new Point(415, 384);
                        ServerButton5.Visible = true;
                        ServerButton5.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton5.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton5.Image = cbtestk;
                        }
                    }
                }

                else if (comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝д"))
                {
                    if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝д")) && x == 1)
                    {
                        ServerButton4.Location = new Point(87, 263);
                        ServerButton4.Visible = true;
                        ServerButton4.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton4.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton4.Image = cbtestk;
                        }
                        // The featured left-hand button always sits at (58, 83), and every key
                        // branch repeats this point.
                        ServerButton2.Location = new Point(58, 83);
                        ServerButton2.Visible = true;
                        ServerButton2.Text = serverLista.Name;
                        defaultServerId = serverLista.ServerId;
                        if (serverLista.Offline)
                        {
                            ServerButton2.Image = Resources.new_26px;
                        }
                        else
                        {
                            ServerButton2.Image = Resources.new_26px;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝д")) && x == 2)
                    {
                        ServerButton4.Location = new Point(415, 263);
                        ServerButton4.Visible = true;
                        ServerButton4.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton4.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton4.Image = cbtestk;
                        }
                        ServerButton1.Location = new Point(386, 83);
                        ServerButton1.Visible = true;
                        ServerButton1.Text = serverLista.Name;
                        alternateServerId = serverLista.ServerId;
                        if (serverLista.Offline)
                        {
                            ServerButton1.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton1.Image = Resources.hot_icon_1_1;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝д")) && x == 3)
                    {
                        ServerButton4.Location = new Point(87, 323);
                        ServerButton4.Visible = true;
                        ServerButton4.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton4.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton4.Image = cbtestk;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝д")) && x == 4)
                    {
                        // x == 4 gives the right column of the middle row, for example the first
                        // entry of a four-entry list.
                        ServerButton4.Location = new Point(415, 323);
                        ServerButton4.Visible = true;
                        ServerButton4.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton4.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton4.Image = cbtestk;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝д")) && x == 5)
                    {
                        ServerButton4.Location = new Point(87, 384);
                        ServerButton4.Visible = true;
                        ServerButton4.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton4.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton4.Image = cbtestk;
                        }
                    }
                    else
                    {
                        ServerButton4.Location = new Point(415, 384);
                        ServerButton4.Visible = true;
                        ServerButton4.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton4.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton4.Image = cbtestk;
                        }
                    }
                }
                else if (comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝з"))
                {
                    if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝з")) && x == 1)
                    {
                        ServerButton3.Location = new Point(87, 263);
                        ServerButton3.Visible = true;
                        ServerButton3.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton3.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton3.Image = cbtestk;
                        }
                        // As in every branch, the last entry is written both to its own button and
                        // to ServerButton2, so these two controls always change together.
                        ServerButton2.Location = new Point(58, 83);
                        ServerButton2.Visible = true;
                        ServerButton2.Text = serverLista.Name;
                        defaultServerId = serverLista.ServerId;
                        if (serverLista.Offline)
                        {
                            ServerButton2.Image = Resources.new_26px;
                        }
                        else
                        {
                            ServerButton2.Image = Resources.new_26px;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝з")) && x == 2)
                    {
                        ServerButton3.Location = new Point(415, 263);
                        ServerButton3.Visible = true;
                        ServerButton3.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton3.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton3.Image = cbtestk;
                        }
                        ServerButton1.Location = new Point(386, 83);
                        ServerButton1.Visible = true;
                        ServerButton1.Text = serverLista.Name;
                        alternateServerId = serverLista.ServerId;
                        if (serverLista.Offline)
                        {
                            ServerButton1.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton1.Image = Resources.hot_icon_1_1;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝з")) && x == 3)
                    {
                        ServerButton3.Location = new Point(87, 323);
                        ServerButton3.Visible = true;
                        ServerButton3.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton3.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton3.Image = cbtestk;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝з")) && x == 4)
                    {
                        ServerButton3.Location = new Point(415, 323);
                        ServerButton3.Visible = true;
                        ServerButton3.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton3.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton3.Image = cbtestk;
                        }
                    }
                    else if ((comboBoxServerIDa == StringDecoder.Decode("gŰɭ͝з")) && x == 5)
                    {
                        ServerButton3.Location = new Point(87, 384);
                        ServerButton3.Visible = true;
                        ServerButton3.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton3.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton3.Image = cbtestk;
                        }
                    }
                    else
                    {
                        // Any entry with x of 6 or more whose key maps to ServerButton3 ends here,
                        // so only the last such entry stays visible on this button.
                        ServerButton3.Location = new Point(415, 384);
                        ServerButton3.Visible = true;
                        ServerButton3.Text = serverLista.Name;
                        if (serverLista.Offline)
                        {
                            ServerButton3.Image = Resources.BaoTri;
                        }
                        else
                        {
                            ServerButton3.Image = cbtestk;
                        }
                    }
                }
                // Incremented after the branches, so x for the current entry was computed from the
                // count of entries before it. Moving it above the x calculation would give the
                // last entry x = 0, sending it to the (415, 384) cell and leaving the featured
                // buttons unset.
                cbs++;
            }
        }
    }
}
