/*
 * One row of a CustomBoxListView: on selection its Action runs, and then GoTo, if set, is called
 * to build the page to open.
 */
using System;
using TelleBex.XamarinApp.CustomControls;

namespace TelleBex.XamarinApp.Models
{
    public class ListItemModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Color { get; set; }
        public Action Action { get; set; }//Mostly used to run methods
        public Func<CustomBasePage> GoTo { get; set; }
    }
}
