-- Needs config.lua beside it: export2DataPath points package.path at the data folder.
package.path="?.lua"
require "config"
lanesTotal = lanes[1] + lanes[2] + lanes[3]
