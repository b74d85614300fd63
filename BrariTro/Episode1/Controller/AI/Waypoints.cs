using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework;

namespace BrariTro.Episode1.Controller.AI
{
    /// <summary>
    /// What an AI character does at a node.
    /// </summary>
    [Flags]
    public enum NodeBahaviour
    {
        None = 0,
        Jump = 1,
        Endpoint = 2,
        Fall = 4,
        LowJump = 8,
        MoveBackward = 16,
        MoveForward = 32,
        JumpExtraLow = 64,
        PlayerStart = 128,
        PatrolPoint = 256
    }

    public class WPNode
    {
        public WPNode()
        {
            Siblings = new List<WPNode>();
        }

        public string Name { get; set; }
        public Vector2 Position { get; set; }
        public NodeBahaviour Behaviour { get; set; }

        /// <summary>
        /// The nodes reachable from this one.
        /// </summary>
        [Browsable(false)]
        public List<WPNode> Siblings { get; private set; }

        /// <summary>
        /// The node before this one on the shortest path from the last Dijkstra source; null for
        /// the source and the nodes it does not reach.
        /// </summary>
        [Browsable(false)]
        public WPNode DijkstraPredcessor { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The waypoint graph of a level, by node name.
    /// </summary>
    public class Waypoints
    {
        public Waypoints()
        {
            AllWaypoints = new Dictionary<string, WPNode>();
        }

        public Dictionary<string, WPNode> AllWaypoints { get; private set; }

        /// <summary>
        /// Removes the node and every link to it.
        /// </summary>
        public void Remove(string name)
        {
            WPNode node;
            if (!AllWaypoints.TryGetValue(name, out node))
                return;
            AllWaypoints.Remove(name);
            foreach (WPNode other in AllWaypoints.Values)
            {
                other.Siblings.Remove(node);
            }
        }

        /// <summary>
        /// Shortest paths from source along the links, each as long as the distance between its
        /// nodes; sets every node's DijkstraPredcessor.
        /// </summary>
        public void Dijkstra(WPNode source)
        {
            var distance = AllWaypoints.Values.ToDictionary(n => n, n => float.PositiveInfinity);
            foreach (WPNode node in AllWaypoints.Values)
            {
                node.DijkstraPredcessor = null;
            }
            distance[source] = 0f;
            var open = new List<WPNode>(AllWaypoints.Values);
            while (open.Count > 0)
            {
                WPNode nearest = open.OrderBy(n => distance[n]).First();
                if (float.IsPositiveInfinity(distance[nearest]))
                    break;
                open.Remove(nearest);
                foreach (WPNode sibling in nearest.Siblings.Where(distance.ContainsKey))
                {
                    float through = distance[nearest] + Vector2.Distance(nearest.Position, sibling.Position);
                    if (through < distance[sibling])
                    {
                        distance[sibling] = through;
                        sibling.DijkstraPredcessor = nearest;
                    }
                }
            }
        }

        public void Save(string path)
        {
            new XElement("Waypoints", AllWaypoints.Values.Select(n =>
                new XElement("Node",
                    new XAttribute("Name", n.Name),
                    new XAttribute("X", n.Position.X),
                    new XAttribute("Y", n.Position.Y),
                    new XAttribute("Behaviour", n.Behaviour),
                    n.Siblings.Select(s => new XElement("Sibling", s.Name))))).Save(path);
        }

        /// <summary>
        /// Replaces the nodes with those of the file.
        /// </summary>
        public void Load(string path)
        {
            List<XElement> elements = XElement.Load(path).Elements("Node").ToList();
            AllWaypoints.Clear();
            foreach (XElement e in elements)
            {
                var node = new WPNode()
                {
                    Name = (string)e.Attribute("Name"),
                    Position = new Vector2((float)e.Attribute("X"), (float)e.Attribute("Y")),
                    Behaviour = (NodeBahaviour)Enum.Parse(typeof(NodeBahaviour), (string)e.Attribute("Behaviour"))
                };
                AllWaypoints.Add(node.Name, node);
            }
            foreach (XElement e in elements)
            {
                AllWaypoints[(string)e.Attribute("Name")].Siblings.AddRange(e.Elements("Sibling").Select(s => AllWaypoints[s.Value]));
            }
        }
    }
}
