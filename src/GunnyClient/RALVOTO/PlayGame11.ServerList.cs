/*
 * Fills the server selector and lays out the server buttons of a launcher form from the shared
 * server list held by ClientManager.Instance. LoadServerList first makes sure Servers has entries,
 * calling ClientManager.LoadServers() when it is empty. It then picks one server, either by the id
 * in CurrentUser.MoneyFrozen or, when that is zero, from Servers' positive ids, copies it into
 * SelectedServers and makes it the only item in serverComboBox. A second pass over Servers maps
 * each entry to one of six buttons by a key built from its ServerId. It places that button in a
 * two-column grid by how many entries remain, and the last two entries also fill the featured
 * buttons and set defaultServerId and alternateServerId.
 */
using ClientConnect;
using GunnyClient.Properties;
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
        /// reading Servers as the first phase left it. It touches Windows Forms controls directly,
        /// so it must be called on the thread that owns the form.
        /// </summary>
        private void LoadServerList()
        {
            // The empty catch covers the whole selection phase. A failure anywhere in it leaves
            // serverComboBox and SelectedServers in whatever partly updated state they had reached,
            // with no message shown, and execution continues with the layout phase.
            try
            {
                // When Servers holds no entries it is filled from ClientManager.LoadServers()
                // first, and the selection below runs on the freshly loaded list; it is skipped
                // only when the server still lists nothing.
                if (ClientManager.Instance.Servers.Count() == 0)
                {
                    ClientManager.Instance.Servers = ClientManager.LoadServers();
                }
                if (ClientManager.Instance.Servers.Count() != 0)
                {
                    // CurrentUser.MoneyFrozen is read here as a server id, and zero means no saved
                    // choice. The two branches below differ only in how they arrive at the id to
                    // look up; the copy and combo steps that follow are the same in both.
                    int selectedServerId = ClientManager.Instance.CurrentUser.MoneyFrozen;
                    if (selectedServerId == 0)
                    {
                        // Each entry with a positive ServerId rebuilds the combo and
                        // SelectedServers from scratch, so after the loop both hold only the last
                        // such entry in list order. Example: ids 0, 3, 7 in that order end with 7
                        // selected. If no id is positive, the combo and SelectedServers are left as
                        // they were.
                        foreach (Config_ListServer entry in ClientManager.Instance.Servers)
                        {
                            if (entry.ServerId > 0)
                            {
                                selectedServerId = entry.ServerId;
                                // Looks the entry up by id instead of using the loop's entry, so
                                // when ids repeat, the earliest entry with that id is the one
                                // copied.
                                Config_ListServer match = ClientManager.Instance.Servers.Where((Config_ListServer n) => n.ServerId == selectedServerId).FirstOrDefault();
                                serverComboBox.Items.Clear();

                                // SelectedServers is only cleared when it exists. The Add calls
                                // below dereference it without a check, so a null SelectedServers
                                // throws after the combo was already cleared, and the empty catch
                                // absorbs that exception.
                                if (ClientManager.Instance.SelectedServers != null)
                                {
                                    ClientManager.Instance.SelectedServers.Clear();
                                }


                                if (match != null)
                                {
                                    // A new Config_ListServer is built field by field, so
                                    // SelectedServers receives a separate object rather than the
                                    // instance stored in Servers. Only the eight fields copied here
                                    // carry over.
                                    Config_ListServer copy = new Config_ListServer();
                                    copy.ServerId = match.ServerId;
                                    copy.Name = match.Name;
                                    copy.LinkFlash = match.LinkFlash;
                                    copy.RequestLink = match.RequestLink;
                                    copy.Configxml = match.Configxml;
                                    copy.Configxmllocal = match.Configxmllocal;
                                    copy.Offline = match.Offline;
                                    copy.MaintenanceNotice = match.MaintenanceNotice;
                                    ClientManager.Instance.SelectedServers.Add(copy);
                                    // The combo is cleared again right before the add, so it ends
                                    // with exactly one item, the chosen server's name.
                                    serverComboBox.Items.Clear();
                                    serverComboBox.Items.Add(match.Name);
                                }
                                else
                                {
                                    // This is the fallback when the id lookup finds nothing: the
                                    // first entry of Servers is copied instead, with the same eight
                                    // fields.
                                    match = ClientManager.Instance.Servers.FirstOrDefault();
                                    Config_ListServer copy = new Config_ListServer();
                                    copy.ServerId = match.ServerId;
                                    copy.Name = match.Name;
                                    copy.LinkFlash = match.LinkFlash;
                                    copy.RequestLink = match.RequestLink;
                                    copy.Configxml = match.Configxml;
                                    copy.Configxmllocal = match.Configxmllocal;
                                    copy.Offline = match.Offline;
                                    copy.MaintenanceNotice = match.MaintenanceNotice;
                                    ClientManager.Instance.SelectedServers.Add(copy);
                                    serverComboBox.Items.Clear();
                                    serverComboBox.Items.Add(match.Name);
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
                        // give the last positive id. A saved id of 6 that an entry has, or of 3
                        // with four entries, is used directly.
                        if (ClientManager.Instance.Servers.Count() < ClientManager.Instance.CurrentUser.MoneyFrozen && !ClientManager.Instance.Servers.Any((Config_ListServer n) => n.ServerId == ClientManager.Instance.CurrentUser.MoneyFrozen))
                        {
                            // The loop never stops early, so each positive id overwrites the
                            // previous one and the last one in list order remains.
                            foreach (Config_ListServer entry in ClientManager.Instance.Servers)
                            {
                                if (entry.ServerId > 0)
                                {
                                    pickedServerId = entry.ServerId;
                                }
                            }
                        }
                        else
                        {
                            pickedServerId = ClientManager.Instance.CurrentUser.MoneyFrozen;
                        }

                        // When pickedServerId is absent from Servers, the else branch below copies
                        // the first entry instead. Example: a saved id of 2 with a list holding ids
                        // 1, 3, 5, 7 passes the count check, finds no match and selects the entry
                        // with id 1.
                        Config_ListServer match = ClientManager.Instance.Servers.Where((Config_ListServer n) => n.ServerId == pickedServerId).FirstOrDefault();
                        serverComboBox.Items.Clear();

                        // This is the same reset as in the zero-id branch: SelectedServers is
                        // emptied before the single copy is added, so after this method it holds at
                        // most one entry.
                        if (ClientManager.Instance.SelectedServers != null)
                        {
                            ClientManager.Instance.SelectedServers.Clear();
                        }


                        if (match != null)
                        {
                            // This is a field-by-field copy into a fresh object, the same as the
                            // other three copy blocks. A field that must reach SelectedServers has
                            // to be copied in all four.
                            Config_ListServer copy = new Config_ListServer();
                            copy.ServerId = match.ServerId;
                            copy.Name = match.Name;
                            copy.LinkFlash = match.LinkFlash;
                            copy.RequestLink = match.RequestLink;
                            copy.Configxml = match.Configxml;
                            copy.Configxmllocal = match.Configxmllocal;
                            copy.Offline = match.Offline;
                            copy.MaintenanceNotice = match.MaintenanceNotice;
                            ClientManager.Instance.SelectedServers.Add(copy);
                            serverComboBox.Items.Clear();
                            serverComboBox.Items.Add(match.Name);
                        }
                        else
                        {
                            // FirstOrDefault returns null on an empty Servers. The property reads
                            // below would then throw into the empty catch, leaving the combo
                            // empty.
                            match = ClientManager.Instance.Servers.FirstOrDefault();
                            Config_ListServer copy = new Config_ListServer();
                            copy.ServerId = match.ServerId;
                            copy.Name = match.Name;
                            copy.LinkFlash = match.LinkFlash;
                            copy.RequestLink = match.RequestLink;
                            copy.Configxml = match.Configxml;
                            copy.Configxmllocal = match.Configxmllocal;
                            copy.Offline = match.Offline;
                            copy.MaintenanceNotice = match.MaintenanceNotice;
                            ClientManager.Instance.SelectedServers.Add(copy);
                            serverComboBox.Items.Clear();
                            serverComboBox.Items.Add(match.Name);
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


            // The layout phase runs whether or not the selection phase completed. It reads Servers
            // by reference, so a list just loaded by LoadServers() is laid out on the same call.
            List<Config_ListServer> servers = ClientManager.Instance.Servers;
            // processed counts the entries already processed. It starts at zero and is incremented
            // at the end of each pass, and it drives fromEnd, the number of entries left including
            // the current one.
            int processed = 0;
            // position is the one-based position of the current entry and picks its status icon.
            int position = 0;
            // Holds the icon for the current entry. It is only reassigned for positions one to
            // six, so entries past the sixth keep so6.
            Image positionIcon = null;
            // Clears the text of all eight buttons and resets defaultServerId, so names from an
            // earlier call do not linger. Location, Visible, Image and alternateServerId are not
            // reset here.
            defaultServerButton.Text = string.Empty;
            alternateServerButton.Text = string.Empty;
            defaultServerId = 0;
            server1Button.Text = string.Empty;
            server2Button.Text = string.Empty;
            server3Button.Text = string.Empty;
            server4Button.Text = string.Empty;
            server5Button.Text = string.Empty;
            server6Button.Text = string.Empty;
            foreach (Config_ListServer server in servers)
            {
                // Incremented before the icon checks so that the first entry gets so1.
                position++;
                // Example: in a list of eight, entries one to six get so1 to so6, and entries
                // seven and eight keep so6 from the sixth pass.
                if (position == 1) { positionIcon = Resources.so1; }
                if (position == 2) { positionIcon = Resources.so2; }
                if (position == 3) { positionIcon = Resources.so3; }
                if (position == 4) { positionIcon = Resources.so4; }
                if (position == 5) { positionIcon = Resources.so5; }
                if (position == 6) { positionIcon = Resources.so6; }
                // Builds a key from a decoded prefix and the entry's ServerId as text. The six
                // branches below compare it with six decoded keys, and each key owns one of
                // server1Button down to server6Button. An entry whose key matches none of them
                // gets no button but still advances processed and position.
                string serverKey = StringDecoder.Decode("fŷɬ͞") + server.ServerId.ToString();
                // fromEnd counts entries from the end of Servers: the last entry has fromEnd equal
                // to 1, the one before it 2, and so on. Example: with five entries, the first has
                // fromEnd = 5 - 0 = 5 and the fourth has fromEnd = 5 - 3 = 2.
                int fromEnd = servers.Count - processed;

                // This key belongs to server1Button. Inside each key's branch, fromEnd picks the
                // grid cell: columns at 87 and 415 and rows at 263, 323 and 384, filled from the
                // end of the list. Any fromEnd of 6 or more shares the last cell at (415, 384).
                if (serverKey == StringDecoder.Decode("gŰɭ͝а"))
                {
                    // fromEnd == 1 is the last entry in Servers. Besides taking its grid cell, it
                    // is shown on the featured defaultServerButton at (58, 83), and its ServerId
                    // becomes defaultServerId.
                    if ((serverKey == StringDecoder.Decode("gŰɭ͝а")) && fromEnd == 1)
                    {
                        server1Button.Location = new Point(87, 263);
                        server1Button.Visible = true;
                        server1Button.Text = server.Name;
                        // Offline servers show the BaoTri image in place of their position icon.
                        if (server.Offline)
                        {
                            server1Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server1Button.Image = positionIcon;
                        }
                        // defaultServerButton shows new_26px whether the server is offline or not;
                        // only its text and defaultServerId depend on the entry.
                        defaultServerButton.Location = new Point(58, 83);
                        defaultServerButton.Visible = true;
                        defaultServerButton.Text = server.Name;
                        defaultServerId = server.ServerId;
                        if (server.Offline)
                        {
                            defaultServerButton.Image = Resources.new_26px;
                        }
                        else
                        {
                            defaultServerButton.Image = Resources.new_26px;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝а")) && fromEnd == 2)
                    {
                        // fromEnd == 2 is the entry before the last. It fills the top right cell
                        // and the second featured button, alternateServerButton at (386, 83), and
                        // sets alternateServerId.
                        server1Button.Location = new Point(415, 263);
                        server1Button.Visible = true;
                        server1Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server1Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server1Button.Image = positionIcon;
                        }
                        alternateServerButton.Location = new Point(386, 83);
                        alternateServerButton.Visible = true;
                        alternateServerButton.Text = server.Name;
                        // alternateServerId is only set when the second-to-last entry matches one
                        // of the six keys. Otherwise it keeps its value from before this call,
                        // because the reset above covers only defaultServerId.
                        alternateServerId = server.ServerId;
                        if (server.Offline)
                        {
                            // Unlike defaultServerButton, alternateServerButton reflects status:
                            // BaoTri when offline, hot_icon_1_1 otherwise.
                            alternateServerButton.Image = Resources.BaoTri;
                        }
                        else
                        {
                            alternateServerButton.Image = Resources.hot_icon_1_1;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝а")) && fromEnd == 3)
                    {
                        // The cases fromEnd == 3 to 5 only place the button in the grid; the
                        // featured buttons are filled only by the last two entries.
                        server1Button.Location = new Point(87, 323);
                        server1Button.Visible = true;
                        server1Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server1Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server1Button.Image = positionIcon;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝а")) && fromEnd == 4)
                    {
                        server1Button.Location = new Point(415, 323);
                        server1Button.Visible = true;
                        server1Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server1Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server1Button.Image = positionIcon;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝а")) && fromEnd == 5)
                    {
                        server1Button.Location = new Point(87, 384);
                        server1Button.Visible = true;
                        server1Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server1Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server1Button.Image = positionIcon;
                        }
                    }
                    else
                    {
                        // Reached for fromEnd of 6 or more. With more than six entries, every such
                        // entry whose key lands on this button is moved to (415, 384), and the one
                        // processed last sets the final text and image.
                        server1Button.Location = new Point(415, 384);
                        server1Button.Visible = true;
                        server1Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server1Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server1Button.Image = positionIcon;
                        }
                    }
                }
                else if (serverKey == StringDecoder.Decode("gŰɭ͝г"))
                {
                    // If two entries produce this same key, the later one in Servers overwrites
                    // this button's location, text and image, because each key maps to exactly one
                    // control.
                    if ((serverKey == StringDecoder.Decode("gŰɭ͝г")) && fromEnd == 1)
                    {
                        server2Button.Location = new Point(87, 263);
                        server2Button.Visible = true;
                        server2Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server2Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server2Button.Image = positionIcon;
                        }
                        // When the last entry's key lands here, server2Button and
                        // defaultServerButton show the same name, one in the grid and one in the
                        // featured slot.
                        defaultServerButton.Location = new Point(58, 83);
                        defaultServerButton.Visible = true;
                        defaultServerButton.Text = server.Name;
                        defaultServerId = server.ServerId;
                        if (server.Offline)
                        {
                            defaultServerButton.Image = Resources.new_26px;
                        }
                        else
                        {
                            defaultServerButton.Image = Resources.new_26px;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝г")) && fromEnd == 2)
                    {
                        server2Button.Location = new Point(415, 263);
                        server2Button.Visible = true;
                        server2Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server2Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server2Button.Image = positionIcon;
                        }
                        alternateServerButton.Location = new Point(386, 83);
                        alternateServerButton.Visible = true;
                        alternateServerButton.Text = server.Name;
                        alternateServerId = server.ServerId;
                        if (server.Offline)
                        {
                            alternateServerButton.Image = Resources.BaoTri;
                        }
                        else
                        {
                            alternateServerButton.Image = Resources.hot_icon_1_1;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝г")) && fromEnd == 3)
                    {
                        // Example: in a list of three, the first entry has fromEnd = 3. If its key
                        // matches this branch, server2Button goes to (87, 323), below the last
                        // entry's cell at (87, 263).
                        server2Button.Location = new Point(87, 323);
                        server2Button.Visible = true;
                        server2Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server2Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server2Button.Image = positionIcon;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝г")) && fromEnd == 4)
                    {
                        server2Button.Location = new Point(415, 323);
                        server2Button.Visible = true;
                        server2Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server2Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server2Button.Image = positionIcon;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝г")) && fromEnd == 5)
                    {
                        server2Button.Location = new Point(87, 384);
                        server2Button.Visible = true;
                        server2Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server2Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server2Button.Image = positionIcon;
                        }
                    }
                    else
                    {
                        server2Button.Location = new Point(415, 384);
                        server2Button.Visible = true;
                        server2Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server2Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server2Button.Image = positionIcon;
                        }
                    }
                }
                else if (serverKey == StringDecoder.Decode("gŰɭ͝в"))
                {
                    if ((serverKey == StringDecoder.Decode("gŰɭ͝в")) && fromEnd == 1)
                    {
                        server3Button.Location = new Point(87, 263);
                        server3Button.Visible = true;
                        server3Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server3Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server3Button.Image = positionIcon;
                        }
                        defaultServerButton.Location = new Point(58, 83);
                        defaultServerButton.Visible = true;
                        defaultServerButton.Text = server.Name;
                        defaultServerId = server.ServerId;
                        if (server.Offline)
                        {
                            defaultServerButton.Image = Resources.new_26px;
                        }
                        else
                        {
                            defaultServerButton.Image = Resources.new_26px;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝в")) && fromEnd == 2)
                    {
                        server3Button.Location = new Point(415, 263);
                        server3Button.Visible = true;
                        server3Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server3Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server3Button.Image = positionIcon;
                        }
                        // alternateServerButton and alternateServerId are shared by all six key
                        // branches, so the second-to-last entry fills the same featured button
                        // whichever key it has.
                        alternateServerButton.Location = new Point(386, 83);
                        alternateServerButton.Visible = true;
                        alternateServerButton.Text = server.Name;
                        alternateServerId = server.ServerId;
                        if (server.Offline)
                        {
                            alternateServerButton.Image = Resources.BaoTri;
                        }
                        else
                        {
                            alternateServerButton.Image = Resources.hot_icon_1_1;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝в")) && fromEnd == 3)
                    {
                        // Example: with six entries, the second has fromEnd = 5 and sits in the
                        // left column of the bottom row at (87, 384). The first has fromEnd = 6 and
                        // sits beside it at (415, 384).
                        server3Button.Location = new Point(87, 323);
                        server3Button.Visible = true;
                        server3Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server3Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server3Button.Image = positionIcon;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝в")) && fromEnd == 4)
                    {
                        server3Button.Location = new Point(415, 323);
                        server3Button.Visible = true;
                        server3Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server3Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server3Button.Image = positionIcon;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝в")) && fromEnd == 5)
                    {
                        server3Button.Location = new Point(87, 384);
                        server3Button.Visible = true;
                        server3Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server3Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server3Button.Image = positionIcon;
                        }
                    }
                    else
                    {
                        server3Button.Location = new Point(415, 384);
                        server3Button.Visible = true;
                        server3Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server3Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server3Button.Image = positionIcon;
                        }
                    }
                }
                else if (serverKey == StringDecoder.Decode("gŰɭ͝е"))
                {
                    if ((serverKey == StringDecoder.Decode("gŰɭ͝е")) && fromEnd == 1)
                    {
                        server4Button.Location = new Point(87, 263);
                        server4Button.Visible = true;
                        server4Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server4Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server4Button.Image = positionIcon;
                        }
                        defaultServerButton.Location = new Point(58, 83);
                        defaultServerButton.Visible = true;
                        defaultServerButton.Text = server.Name;
                        // defaultServerId is written by whichever branch holds the last entry. If
                        // that entry matches no key, defaultServerId stays at the zero set before
                        // the loop.
                        defaultServerId = server.ServerId;
                        if (server.Offline)
                        {
                            defaultServerButton.Image = Resources.new_26px;
                        }
                        else
                        {
                            defaultServerButton.Image = Resources.new_26px;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝е")) && fromEnd == 2)
                    {
                        server4Button.Location = new Point(415, 263);
                        server4Button.Visible = true;
                        server4Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server4Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server4Button.Image = positionIcon;
                        }
                        // The featured right-hand button always sits at (386, 83), so moving it
                        // means changing this point in all six key branches.
                        alternateServerButton.Location = new Point(386, 83);
                        alternateServerButton.Visible = true;
                        alternateServerButton.Text = server.Name;
                        alternateServerId = server.ServerId;
                        if (server.Offline)
                        {
                            alternateServerButton.Image = Resources.BaoTri;
                        }
                        else
                        {
                            alternateServerButton.Image = Resources.hot_icon_1_1;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝е")) && fromEnd == 3)
                    {
                        server4Button.Location = new Point(87, 323);
                        server4Button.Visible = true;
                        server4Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server4Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server4Button.Image = positionIcon;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝е")) && fromEnd == 4)
                    {
                        server4Button.Location = new Point(415, 323);
                        server4Button.Visible = true;
                        server4Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server4Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server4Button.Image = positionIcon;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝е")) && fromEnd == 5)
                    {
                        // The bottom-left cell (87, 384) is reached only by the entry four places
                        // before the last, that is fromEnd == 5.
                        server4Button.Location = new Point(87, 384);
                        server4Button.Visible = true;
                        server4Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server4Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server4Button.Image = positionIcon;
                        }
                    }
                    else
                    {
                        server4Button.Location = new Point(415, 384);
                        server4Button.Visible = true;
                        server4Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server4Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server4Button.Image = positionIcon;
                        }
                    }
                }

                else if (serverKey == StringDecoder.Decode("gŰɭ͝д"))
                {
                    if ((serverKey == StringDecoder.Decode("gŰɭ͝д")) && fromEnd == 1)
                    {
                        server5Button.Location = new Point(87, 263);
                        server5Button.Visible = true;
                        server5Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server5Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server5Button.Image = positionIcon;
                        }
                        // The featured left-hand button always sits at (58, 83), and every key
                        // branch repeats this point.
                        defaultServerButton.Location = new Point(58, 83);
                        defaultServerButton.Visible = true;
                        defaultServerButton.Text = server.Name;
                        defaultServerId = server.ServerId;
                        if (server.Offline)
                        {
                            defaultServerButton.Image = Resources.new_26px;
                        }
                        else
                        {
                            defaultServerButton.Image = Resources.new_26px;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝д")) && fromEnd == 2)
                    {
                        server5Button.Location = new Point(415, 263);
                        server5Button.Visible = true;
                        server5Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server5Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server5Button.Image = positionIcon;
                        }
                        alternateServerButton.Location = new Point(386, 83);
                        alternateServerButton.Visible = true;
                        alternateServerButton.Text = server.Name;
                        alternateServerId = server.ServerId;
                        if (server.Offline)
                        {
                            alternateServerButton.Image = Resources.BaoTri;
                        }
                        else
                        {
                            alternateServerButton.Image = Resources.hot_icon_1_1;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝д")) && fromEnd == 3)
                    {
                        server5Button.Location = new Point(87, 323);
                        server5Button.Visible = true;
                        server5Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server5Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server5Button.Image = positionIcon;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝д")) && fromEnd == 4)
                    {
                        // fromEnd == 4 gives the right column of the middle row, for example the
                        // first entry of a four-entry list.
                        server5Button.Location = new Point(415, 323);
                        server5Button.Visible = true;
                        server5Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server5Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server5Button.Image = positionIcon;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝д")) && fromEnd == 5)
                    {
                        server5Button.Location = new Point(87, 384);
                        server5Button.Visible = true;
                        server5Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server5Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server5Button.Image = positionIcon;
                        }
                    }
                    else
                    {
                        server5Button.Location = new Point(415, 384);
                        server5Button.Visible = true;
                        server5Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server5Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server5Button.Image = positionIcon;
                        }
                    }
                }
                else if (serverKey == StringDecoder.Decode("gŰɭ͝з"))
                {
                    if ((serverKey == StringDecoder.Decode("gŰɭ͝з")) && fromEnd == 1)
                    {
                        server6Button.Location = new Point(87, 263);
                        server6Button.Visible = true;
                        server6Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server6Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server6Button.Image = positionIcon;
                        }
                        // As in every branch, the last entry is written both to its own button and
                        // to defaultServerButton, so these two controls always change together.
                        defaultServerButton.Location = new Point(58, 83);
                        defaultServerButton.Visible = true;
                        defaultServerButton.Text = server.Name;
                        defaultServerId = server.ServerId;
                        if (server.Offline)
                        {
                            defaultServerButton.Image = Resources.new_26px;
                        }
                        else
                        {
                            defaultServerButton.Image = Resources.new_26px;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝з")) && fromEnd == 2)
                    {
                        server6Button.Location = new Point(415, 263);
                        server6Button.Visible = true;
                        server6Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server6Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server6Button.Image = positionIcon;
                        }
                        alternateServerButton.Location = new Point(386, 83);
                        alternateServerButton.Visible = true;
                        alternateServerButton.Text = server.Name;
                        alternateServerId = server.ServerId;
                        if (server.Offline)
                        {
                            alternateServerButton.Image = Resources.BaoTri;
                        }
                        else
                        {
                            alternateServerButton.Image = Resources.hot_icon_1_1;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝з")) && fromEnd == 3)
                    {
                        server6Button.Location = new Point(87, 323);
                        server6Button.Visible = true;
                        server6Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server6Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server6Button.Image = positionIcon;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝з")) && fromEnd == 4)
                    {
                        server6Button.Location = new Point(415, 323);
                        server6Button.Visible = true;
                        server6Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server6Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server6Button.Image = positionIcon;
                        }
                    }
                    else if ((serverKey == StringDecoder.Decode("gŰɭ͝з")) && fromEnd == 5)
                    {
                        server6Button.Location = new Point(87, 384);
                        server6Button.Visible = true;
                        server6Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server6Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server6Button.Image = positionIcon;
                        }
                    }
                    else
                    {
                        // Any entry with fromEnd of 6 or more whose key maps to server6Button ends
                        // here, so only the last such entry stays visible on this button.
                        server6Button.Location = new Point(415, 384);
                        server6Button.Visible = true;
                        server6Button.Text = server.Name;
                        if (server.Offline)
                        {
                            server6Button.Image = Resources.BaoTri;
                        }
                        else
                        {
                            server6Button.Image = positionIcon;
                        }
                    }
                }
                // Incremented after the branches, so fromEnd for the current entry was computed
                // from the count of entries before it. Moving it above the fromEnd calculation
                // would give the last entry fromEnd = 0, sending it to the (415, 384) cell and
                // leaving the featured buttons unset.
                processed++;
            }
        }
    }
}
