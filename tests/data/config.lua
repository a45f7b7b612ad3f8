-- Settings read by Lua_RALLEZO.copyFields, and the log table debug() prints and clears with clear_log.
speed = 12
ratio = 0.5
title = "runner"
open = 1
lives = 0
lanes = {3, 1, 2}
lua_log_Debug = {"start", boot = "ok"}
function clear_log() lua_log_Debug = {} end
